using UnityEngine;
using NendUnityPlugin.AD;

/// <summary>
/// Holds per-platform ad keys set in the Inspector and loads the interstitial with the pair of the
/// platform it is built for.
/// </summary>
public class AdvertisementShower : MonoBehaviour {


	public string androidAPIKey;
	public string androidSpotID;
	public string iOSAPIKey;
	public string iOSSpotID;

	// Use this for initialization
	void Start () {
#if UNITY_IPHONE
		NendAdInterstitial.Instance.Load (iOSAPIKey, iOSSpotID);
#else
		NendAdInterstitial.Instance.Load (androidAPIKey, androidSpotID);
#endif
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	/// <summary>
	/// Called from the title-return flow; shows the loaded interstitial.
	/// </summary>
	public static void ShowInterstitialAdvertisement(){
		NendAdInterstitial.Instance.Show ();
	}
}
