using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the current score every frame.
/// </summary>
public class ScoreString : MonoBehaviour {

	public bool uraFlag;
	Text _text;
	// Use this for initialization
	void Awake () {
		_text = this.GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
		if (uraFlag) {
			_text.text =  "スコア　ー" + MyUtility.ConvertHalfWordNumberToFullWordNumber (GameController.score.ToString ());

		} else {
			_text.text = "スコア" + MyUtility.ConvertHalfWordNumberToFullWordNumber(GameController.score.ToString());
		}
	}
}
