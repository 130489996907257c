using UnityEngine;

/// <summary>
/// Marker used by GetComponentInChildren&lt;Body&gt; to find the character's body.
/// </summary>
public class Body : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
