/*
 * A single panel that hides itself at Start and, when GameOvered calls Show, appears with the
 * death message, the score in full-width digits and the SHuchusen effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverPanel : MonoBehaviour {

	public static GameOverPanel instance = null;
	public Text siinString;
	public Text scoreString;
	public SHuchusen shuchusen;

	void Awake () {
		if (instance == null) {
			instance = this;
		} else {
			Debug.LogError ("Multi GameOverPanel are instantiated.");
			Destroy (this.gameObject);
		}

	}

	void OnDestroy(){
		if (instance == this)
			instance = null;
	}


	void Start () {
		// Hidden in Start, after Awake has set instance, so GameOvered can still reach it.
		gameObject.SetActive (false);
	}

	public void Show(string siin, int score, bool is_high_score){
		gameObject.SetActive (true);
		siinString.text = siin;
		scoreString.text = MyUtility.ConvertHalfWordNumberToFullWordNumber (score.ToString ());
		shuchusen.gameObject.SetActive (true);
	}

}
