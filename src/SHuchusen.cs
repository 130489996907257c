/*
 * A single effect object that pulses its scale between 1 and 1.25, switching every 4 frames while
 * active.
 */
using UnityEngine;

public class SHuchusen : MonoBehaviour {


	private int _frameCounter;

	private static SHuchusen instance = null;
	void Awake () {
		if (instance == null) {
			instance = this;
		} else {
			Debug.LogError ("Multi Shuchusen are instantiated.");
			Destroy (this.gameObject);
		}
	}

	void OnDestroy(){
		if (instance == this)
			instance = null;
	}


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Frames 0 to 3 give scale 1, and frames 4 to 7 give 1.25.
		if (_frameCounter / 4 % 2 == 0) {
			transform.localScale = Vector3.one;
		} else {
			transform.localScale = Vector3.one * 1.25f;
		}
		++_frameCounter;
	
	}
}
