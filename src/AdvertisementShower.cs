using UnityEngine;

/// <summary>
/// Holds per-platform ad keys set in the Inspector; nothing in this class reads them.
/// </summary>
public class AdvertisementShower : MonoBehaviour {


	public string androidAPIKey;
	public string androidSpotID;
	public string iOSAPIKey;
	public string iOSSpotID;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	/// <summary>
	/// Called from the title-return flow; currently does nothing.
	/// </summary>
	public static void ShowInterstitialAdvertisement(){
	
	}
}
