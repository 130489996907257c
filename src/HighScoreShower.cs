/*
 * Writes the saved best once at Start, from the low_score or high_score key as lowScoreFlag picks,
 * with full-width digits and a label in front.
 */
using UnityEngine;
using UnityEngine.UI;

public class HighScoreShower : MonoBehaviour {

	public bool lowScoreFlag;

	private Text _text;

	void Awake () {
		_text = this.GetComponent<Text> ();
	}
	
	// Use this for initialization
	void Start () {
		// A missing key reads as 0, shown as one full-width zero.
		string str = lowScoreFlag ? PlayerPrefs.GetInt ("low_score").ToString () : PlayerPrefs.GetInt ("high_score").ToString ();
		str = str.Replace ("0", "０");
		str = str.Replace ("1", "１");
		str = str.Replace ("2", "２");
		str = str.Replace ("3", "３");
		str = str.Replace ("4", "４");
		str = str.Replace ("5", "５");
		str = str.Replace ("6", "６");
		str = str.Replace ("7", "７");
		str = str.Replace ("8", "８");
		str = str.Replace ("9", "９");
		_text.text = (lowScoreFlag ? "ロゥスコア　ー" : "ハイスコア ") + str;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
