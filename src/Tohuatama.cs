/*
 * Player character driven by the inherited move direction. Each frame it steps sideways, faces the
 * way it moves, and keeps the walk and idle animations and the walk sound matched to whether it
 * moved. Touching an item shows its effect, removes the item and scores 100; leaving the live area
 * ends the game.
 */
using UnityEngine;

public class Tohuatama : Player {
	public float moveSpeed = 1.5f;
	public ItemEffect itemEffect;
	public Head head;
	public Body body;
	private SpriteRenderer sprite;
	private Animator _headAnim;
	private Animator _bodyAnim;
	private AudioSource walkSound;

	/// <summary>
	/// Caches the child head and body animators and the walk audio, which Update relies on being
	/// set.
	/// </summary>
	void Awake () {
		sprite = GetComponent<SpriteRenderer> ();
		head = GetComponentInChildren <Head> ();
		body = GetComponentInChildren <Body> ();
		_headAnim = head.gameObject.GetComponent<Animator> ();
		_bodyAnim = body.gameObject.GetComponent<Animator> ();
		walkSound = GetComponent<AudioSource> ();
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		processInput ();
		CheckDie ();
	}

	void CheckDie () {

	}

	void processInput() {
		bool is_move = false;
		if (GetMoveDirection () == MoveDirection.Left) {
			if (transform.localScale.x > 0) {
				// Negating the x scale mirrors the sprite, and the sign check flips it only when
				// the direction changes.
				transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
			}
			// Moves moveSpeed units each frame, not scaled by frame time.
			transform.position = transform.position - new Vector3(moveSpeed, 0);
			is_move = true;
		}
		else if (GetMoveDirection () == MoveDirection.Right) {
			if (transform.localScale.x < 0) {
				transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
			}
			transform.position = transform.position + new Vector3(moveSpeed, 0);
			is_move = true;
		}
		// Flags and sound are changed only when they differ, so Play is not restarted every frame
		// while walking.
		if (is_move && !_bodyAnim.GetBool ("walk_flag")) {
			_bodyAnim.SetBool ("walk_flag", true);
		}
		else if (!is_move && _bodyAnim.GetBool ("walk_flag")) {
			_bodyAnim.SetBool ("walk_flag", false);
		}
		if (is_move && _headAnim.GetBool ("nico_flag")) {
			_headAnim.SetBool ("nico_flag", false);
		}
		else if (!is_move && !_headAnim.GetBool ("nico_flag")) {
			_headAnim.SetBool ("nico_flag", true);
		}
		if (is_move && !walkSound.isPlaying) {
			walkSound.Play ();
		}
		else if (!is_move && walkSound.isPlaying) {
			walkSound.Stop();
		}
	}

	void OnCollisionEnter2D (Collision2D c) {
		Item item = c.gameObject.GetComponent <Item>();
		if (item != null) {
            itemEffect.Show(item.itemNameUra);
            Destroy(item.gameObject);
            GameController.AddScore(100);
        }
	}

	void OutOfScreen() {
		GameController.GameOvered ("おうちに\u3000かえって\u3000しまった……");
	}

	void OnTriggerExit2D (Collider2D c) {
		if (c.gameObject.tag == "LiveArea") {
			OutOfScreen ();
		}
	}
}
