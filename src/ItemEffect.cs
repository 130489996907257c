/*
 * A single pop-up text. Show fills it with a string and shows it with SHuchusen and a sound, and
 * it hides again existTime seconds after the last Show.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemEffect : MonoBehaviour {

	public float existTime = 2.0f;
	public SHuchusen shuchusen;

	private float _startTime;
	private Text _text;

	private static ItemEffect instance = null;
	void Awake () {
		if (instance == null) {
			instance = this;
		} else {
			Debug.LogError ("Multi ItemEffect are instantiated.");
			Destroy (this.gameObject);
		}
		_text = this.GetComponent<Text> ();
	}

	void OnDestroy(){
		if (instance == this)
			instance = null;
	}

	// Use this for initialization
	void Start () {
		_startTime = Time.time;
		// Hidden at Start; an inactive object gets no Update, so the timer runs only while the
		// text is shown.
		gameObject.SetActive (false);
		shuchusen.gameObject.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.time - _startTime >= existTime) {
			Hide();
		}
	}

	public void Show(string str){
		_text.text = str;
		gameObject.SetActive(true);
		shuchusen.gameObject.SetActive (true);
		// Each new Show restarts the timer, so quick pickups keep it visible.
		_startTime = Time.time;
		AudioSource audio = this.GetComponent<AudioSource>();
		audio.Play ();
	}

	public void Hide(){
		gameObject.SetActive (false);
		shuchusen.gameObject.SetActive (false);
	}
}
