/*
 * Player that moves sideways each frame in the direction set on Player, flipping to face the way
 * it walks and driving the walk and idle animator flags and a walk sound. Items call Hagaru,
 * Nugeru, ToreruHead and ItemGot, or change its scale. CheckDie ends the round when the scale
 * leaves its limits, or when too long passes without an item; a counter reaching its limit or
 * leaving the LiveArea trigger also ends it.
 */
using UnityEngine;

[RequireComponent(typeof(Sprite))]
public class Isiatama : Player {

	private SpriteRenderer sprite;

	public Head head;
	public Body body;

	private Animator _headAnim;
	private Animator _bodyAnim;
	public ItemEffect itemEffect;
	private int _hageCount;
	private int _nugeCount;

	public float moveSpeed = 1.5f;
	public float upperLimitHeight = 400;
	public float upperLimitWidth = 400;
	public float lowerLimitHeight = 0.1f;
	public float lowerLimitWidth = 0.1f;
	public int hageLimit = 20;
	public int nugeLimit = 20;
	public float noItemDieLimit = 15.0f;

	/// <summary>
	/// ItemGot resets this; CheckDie ends the round once more than noItemDieLimit seconds pass
	/// without an item.
	/// </summary>
	private float _last_item_get_time;

	AudioSource walkSound;

	void Awake () {
		sprite = GetComponent<SpriteRenderer> ();
		head = GetComponentInChildren<Head> ();
		body = GetComponentInChildren<Body> ();

		_headAnim = head.gameObject.GetComponent<Animator>();
		_bodyAnim = body.gameObject.GetComponent<Animator>();

		walkSound = this.GetComponent<AudioSource>();
	}

	// Use this for initialization
	void Start () {
		_last_item_get_time = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		processInput ();
		CheckDie ();	
	}


	public void ItemGot(){
		_last_item_get_time = Time.time;
	}


	//行動の判定
	void CheckDie(){

		// Bit flags: width adds 1 or 4 and height adds 2 or 8. The sum picks the message; too wide
		// and too tall gives 3, and too narrow and too flat gives 12.
		int deathEnum = 0;
		// Abs, because facing left stores a negative x scale.
		float sx = Mathf.Abs (transform.localScale.x);
		float sy = Mathf.Abs (transform.localScale.y);

		if (sx > upperLimitWidth) {
			deathEnum |= 1;		//太り過ぎて死んだ
		} else if (sx < lowerLimitWidth) {
			deathEnum |= 4;		//細過ぎてつぶれた
		}

		if (sy > upperLimitHeight) {
			deathEnum |= 2;		//伸び過ぎて死んだ
		} else if (sy < lowerLimitHeight) {
					deathEnum |= 8;		//平べったくてつぶれた
				}

		// The values 6 and 9, too big one way and too small the other, match no case.
		switch (deathEnum) {
			case 1:
				GameController.GameOvered ("ふとすぎて　しんだ");
				break;
			case 2:
				GameController.GameOvered ("のびすぎて　しんだ");
				break;
			case 3:
				GameController.GameOvered ("でかすぎて　つぶれた");
				break;
			case 4:
				GameController.GameOvered ("ほそすぎで　つぶれた");
				break;
			case 8:
				GameController.GameOvered ("ひらべったすぎて　つぶれた");
				break;
			case 12:
				GameController.GameOvered ("ちっちゃすぎて　みえない");
				break;
		}

		// This runs even after a size death in the same frame; GameOvered ignores the second call.
		if (Time.time - _last_item_get_time > noItemDieLimit) {
			GameController.GameOvered("アイテームをとらなさすぎて　きんだんしょうじょうに　くるしむあまり　しんだ");
		}
	}

	void processInput(){
		bool is_walk = false;
		// Facing is kept in the sign of the x scale: negative when walking left, positive when
		// walking right, with the size unchanged.
		if (GetMoveDirection () == Player.MoveDirection.Left) {
			if (transform.localScale.x > 0){
				transform.localScale = new Vector3(-transform.localScale.x , transform.localScale.y, transform.localScale.z);
			}
			// Moves moveSpeed world units per frame, not per second, so the speed follows the
			// frame rate.
			transform.position = transform.position - new Vector3 (moveSpeed, 0);
			is_walk = true;
		} else if (GetMoveDirection() == Player.MoveDirection.Right) {
			if (transform.localScale.x < 0){
				transform.localScale = new Vector3(-transform.localScale.x , transform.localScale.y, transform.localScale.z);
			}		
			
			transform.position = transform.position + new Vector3(moveSpeed, 0);			
			is_walk = true;
		}

		// Flags and the sound are set only when they differ, so Play is not restarted every frame.
		if (is_walk && _bodyAnim.GetBool ("walk_flag") == false) {
			_bodyAnim.SetBool ("walk_flag", true);
		} else if (is_walk == false && _bodyAnim.GetBool ("walk_flag") == true) {
			_bodyAnim.SetBool ("walk_flag", false);				
		}

		if (is_walk && _headAnim.GetBool ("nico_flag") == true) {
			_headAnim.SetBool ("nico_flag", false);
		} else if (is_walk == false && _headAnim.GetBool ("nico_flag") == false) {
			_headAnim.SetBool ("nico_flag", true);
		}

		if (is_walk && walkSound.isPlaying == false) {
			walkSound.Play();
		} else if (is_walk == false && walkSound.isPlaying == true) {
			walkSound.Stop();
		}
	}

	//アイテムで少しつるつると
	public void Hagaru(){
		_headAnim.SetTrigger ("hage_trigger");
		_hageCount++;
		if (_hageCount >= hageLimit) {
			GameController.GameOvered("はげすぎて　あたまをきにするあまり　しんだ");
		}
	}

	//アイテムで布を脱いで
	public void Nugeru(){
		_bodyAnim.SetTrigger ("nuge_trigger");
		_nugeCount++;
		if (_nugeCount >= nugeLimit) {
			GameController.GameOvered("ふくがぬげすぎて　はずかしさのあまり　しんだ");
		}
	}

	bool _head_released;
	//アイテムで脱げて
	public void ToreruHead(){
		// Only the first call detaches the head; later calls return at once.
		if (_head_released)
			return;

		_head_released = true;
		GameObject released_head = head.gameObject;
		head.gameObject.transform.parent = null;
		head.gameObject.AddComponent<Rigidbody2D>();
		head = released_head.GetComponent<Head> ();
		_headAnim = released_head.GetComponent<Animator>();

	}





	/// <summary>
	/// Destroy takes effect at the end of the frame, so the item's own OnCollisionEnter2D still
	/// runs and applies its effect.
	/// </summary>
	void OnCollisionEnter2D(Collision2D c){
		var item = c.gameObject.GetComponent<Item> ();
		if (item != null) {
			itemEffect.Show (item.itemName);
			Destroy (item.gameObject);
		}

	}



	void OutOfScreen(){
		GameController.GameOvered ("がめんがいに　でてしまった");
	}



	/// <summary>
	/// Fires when this collider leaves the trigger tagged LiveArea.
	/// </summary>
	void OnTriggerExit2D(Collider2D c){
		if (c.gameObject.tag == "LiveArea")
			OutOfScreen ();
	}

}
