/*
 * Each frame shows GameController.highScore in full-width digits, so the label follows a new best
 * as soon as AddScore raises it.
 */
using UnityEngine;
using UnityEngine.UI;

public class HighScoreString : MonoBehaviour {

	public bool uraFlag;
	Text _text;

	void Awake(){
		_text = this.GetComponent<Text>();
	}

	// Update is called once per frame
	void Update () {
		if (uraFlag) {
			_text.text =  "ロウスコア　ー" + MyUtility.ConvertHalfWordNumberToFullWordNumber (GameController.highScore.ToString ());
		} else {
			_text.text = "ハイスコア" + MyUtility.ConvertHalfWordNumberToFullWordNumber(GameController.highScore.ToString());
		}
	}
}
