/*
 * At Start, keeps this object active only when the ura_released preference is nonzero.
 */
using UnityEngine;

public class OmoteUraMove : MonoBehaviour {

	public bool OmoteToUra = true;
	public float longTouchTime = 1.0f;
	private float _click_time;

	// Use this for initialization
	void Start () {
	
		if (PlayerPrefs.GetInt ("ura_released", 0) == 0) {
			this.gameObject.SetActive(false);
		} else {
			this.gameObject.SetActive (true);
		}


	}
}
