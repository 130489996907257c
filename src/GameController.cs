/*
 * Runs a round's score and end through static state. AddScore raises the score and the best only
 * while a round is live. GameOvered ends the round once: it disables the spawner and players,
 * shows the panel, stops the BGM, then chains coroutines that wait for a key or click before
 * loading the title scene. The best score is read from PlayerPrefs in Awake and written back in
 * OnDestroy, under a key chosen by uraFlag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameController : MonoBehaviour {

	public bool uraFlag;

	public static int score{
		get{ return _score; }
	}
	public static int highScore{
		get{ return _highScore; }
	}
	
	static int _score;
	static int _highScore;

	static bool isHighScore;


	// Use this for initialization
	void Awake () {
		if (instance == null) {
			instance = this;
		} else {
			Debug.LogError ("Multi GameController is instantiated.");
			Destroy (gameObject);
		}
		_highScore = PlayerPrefs.GetInt (uraFlag ? "low_score" : "high_score", 0);
	}
	
	
	/// <summary>
	/// Static, so it outlives a scene load; Start sets it back to true for each new round.
	/// </summary>
	static bool _isGaming = true;
	static GameController instance;
	
	
	public static void GameOvered(string siin){
		
		// Several death checks can fire in one frame; only the first call gets past this guard.
		if (!_isGaming)
			return;
		_isGaming = false;
		
		var sg = GameObject.FindObjectOfType<StoneGenerator>();
		sg.enabled = false;

		var panel = GameOverPanel.instance;
		var isi = GameObject.FindObjectOfType<Isiatama> ();
		if (isi != null)
			isi.enabled = false;
		var tohu = GameObject.FindObjectOfType<Tohuatama> ();
		if (tohu != null)
			tohu.enabled = false;
		panel.Show (siin, _score, isHighScore);
		var bgm = GameObject.Find ("BGM").GetComponent<AudioSource>();
		bgm.Stop ();
		if (instance != null) {
			// The unlock prompt comes first only outside ura mode, before ura_released is set, and
			// once the best reaches 10000.
			if(!instance.uraFlag && PlayerPrefs.GetInt("ura_released") == 0 && highScore >= 10000 ){
				instance.StartCoroutine("PushButtonToInformUraReleased");	
			}else{
				instance.StartCoroutine ("PushButtonToTitle");
			}
		}
	}
	
	
	
	IEnumerator PushButtonToInformUraReleased(){
		SoundManager.instance.Play (0, uraFlag ? 0.5f : 1.0f);
		
		while (Input.GetKeyDown (KeyCode.Space) == false && Input.GetMouseButtonDown (0) == false) {
			yield return null;
		}
		
		
		Application.LoadLevelAdditive("omake_released");
		PlayerPrefs.SetInt("ura_released", 1);

		// Waits one frame because GetMouseButtonDown stays true for the whole frame of the press,
		// and a started coroutine checks input at once, so it would otherwise pass on the same
		// click.
		yield return null;
		
		instance.StartCoroutine ("PushButtonToTitle");
	}


	
	IEnumerator PushButtonToTitle(){

		AdvertisementShower.ShowInterstitialAdvertisement ();

		while (Input.GetKeyDown (KeyCode.Space) == false && Input.GetMouseButtonDown (0) == false) {
			yield return null;
		}
		
		
		StartCoroutine ("AudioEndToTitle");
	}

	IEnumerator AudioEndToTitle(){
		
		//停止させ忘れ注意
		float soundLength = SoundManager.instance.Play(0, uraFlag ? 0.5f : 1.0f);
		
		var asy = Application.LoadLevelAsync (uraFlag ? "title_ura" : "title");
		// The title scene loads during the sound but is held until activation is allowed after the
		// wait.
		asy.allowSceneActivation = false;
		
		// soundLength is the clip length divided by pitch; at pitch 0.5 a 1-second clip waits 2 seconds.
		yield return new WaitForSeconds (soundLength);
		
		asy.allowSceneActivation = true;
	}


	//s : add value
	public static void AddScore(int s){

		if (_isGaming) {
			_score += s;
			if (_highScore < _score){
				_highScore = _score;
				isHighScore = true;
			}
		}
	}


	// Use this for initialization
	void Start () {
		_isGaming = true;
		isHighScore = false;
		_score = 0;
	}




	void OnDestroy(){
		// A duplicate destroyed in Awake leaves the surviving instance's game and score alone.
		if (instance != this)
			return;
		_isGaming = false;
		instance = null;
		PlayerPrefs.SetInt (uraFlag ? "low_score" : "high_score", _highScore);
		PlayerPrefs.Save ();
	}


}
