/*
 * Fades the alpha of an attached Text and/or SpriteRenderer up and down every frame, keeping their
 * red, green and blue.
 */
using UnityEngine;
using UnityEngine.UI;


public class AlphaGradationize : MonoBehaviour {
	private float _start_time;
	private Text _text;
	private SpriteRenderer _sprite_renderer;

	public float interval = 1.0f;

	// Use this for initialization
	void Awake () {
		_text = this.GetComponent<Text> ();
		_sprite_renderer = this.GetComponent<SpriteRenderer> ();
		_start_time = Time.time;
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Cosine mapped to 0..1: alpha is 1 at the start, 0 after half an interval and 1 again
		// after a full one; with interval 1, at 0.25 seconds it is 0.5.
		float alpha = (Mathf.Cos((Time.time - _start_time) / interval * Mathf.PI * 2.0f) + 1.0f) / 2.0f;
		if (_text != null) {
			_text.color = new Color (_text.color.r, _text.color.g, _text.color.b, alpha);
		}
		if (_sprite_renderer != null) {
			_sprite_renderer.color = new Color (_sprite_renderer.color.r, _sprite_renderer.color.g, _sprite_renderer.color.b, alpha);
		}
	}
}
