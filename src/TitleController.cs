/*
 * Runs the title screen as a small state machine. State 0 opens the tutorial, or on a long press
 * swaps between the two title scenes once that is unlocked; state 1 starts the main scene, and
 * state 2 takes no further input. Each frame, a mouse or touch press is classed as quick or long
 * by how long it was held.
 */
using UnityEngine;
using System.Collections;

public class TitleController : MonoBehaviour {
	public bool uraFlag;
    public float longTouchTime = 1.0f;

	private int state = 0;
    private float _click_time;
    private bool _is_ura_released;
    private bool _is_touch_valid;

	// Use this for initialization
	void Start () {
		// The unlock flag is read once from saved preferences, and a stored value above zero
		// enables the title swap.
		_is_ura_released = (PlayerPrefs.GetInt ("ura_released", 0) > 0);
	}
	
	// Update is called once per frame
	void Update () {
        bool is_quick_touch = false;
        bool is_long_touch = false;

        if (Input.GetMouseButtonDown(0))
        {
            _click_time = Time.time;
            _is_touch_valid = true;
        }
        else if (Input.GetMouseButton(0) && _is_touch_valid)
        {
            // A long touch fires while the button is still held, so the mode switch needs no
            // release; a hold carried over from the previous scene does not count.
            if (Time.time - _click_time >= longTouchTime)
            {
                is_long_touch = true;
            }
        }
        else if (Input.GetMouseButtonUp(0) && _is_touch_valid)
        {
            if (Time.time - _click_time >= longTouchTime)
            {
                is_long_touch = true;
            }
            else
            {
                is_quick_touch = true;
            }
             // Clearing the flag ends this press, so a later frame cannot classify it again.
             _is_touch_valid = false;
        }

		if (state == 0) {
			if (Input.GetKeyDown (KeyCode.Space) || is_quick_touch) {
				AudioSource aus = GetComponent<AudioSource> ();
				aus.Play ();
				Application.LoadLevelAdditive (uraFlag ? "tutorial_ura" : "tutorial");
				state++;
			} else if (Input.GetKeyDown (KeyCode.LeftShift) || Input.GetKeyDown (KeyCode.RightShift) || is_long_touch) {
				if (_is_ura_released) {
					Application.LoadLevel (uraFlag ? "title" : "title_ura");
				}
			}
		} else if (state == 1) {
			if (Input.GetKeyDown (KeyCode.Space) || is_quick_touch) {
				AudioSource aus = GetComponent<AudioSource> ();
				aus.Play ();
				StartCoroutine ("AudioEndToMain");
				// Moving past 1 ignores further presses, so the main scene load starts only once.
				state++;
			}
		}
	}

	IEnumerator AudioEndToMain () {
		AsyncOperation asy = Application.LoadLevelAsync (uraFlag ? "main_ura" : "main");
		// Activation is held back until the confirm sound stops, so the scene switch does not cut
		// the sound off while loading goes on in the background.
		asy.allowSceneActivation = false;
		AudioSource aus = GetComponent<AudioSource> ();
		while (aus.isPlaying) {
			yield return null;
		}
		asy.allowSceneActivation = true;
	}
}
