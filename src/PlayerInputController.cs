/*
 * Turns arrow keys and mouse presses into a Player move direction. Holding the mouse button sets a
 * target x and shows a marker there. Arrow keys override and clear the target, and the target is
 * also dropped once the player reaches or passes it.
 */
using UnityEngine;

[RequireComponent(typeof(Player))]
public class PlayerInputController : MonoBehaviour {

	public GameObject targetMarker;
	Player _player;
	private bool _is_target_valid;
	private bool _target_dir;

	bool is_target_valid{
		get{ return _is_target_valid; }
		set{ 
			_is_target_valid = value;
			if(_is_target_valid){ 
				targetMarker.SetActive(true);
			} else {
				targetMarker.SetActive(false);
			}
		}
	}

	private float _target_position_x;

	float target_position_x{
		get{ return _target_position_x; }
		set{ 
			// The target's side is fixed when it is set, so the arrival check still works if the
			// player overshoots in one step.
			_target_dir = transform.position.x < value;
			_target_position_x = value; 
			targetMarker.transform.position = new Vector3(value,targetMarkerY, 0);
		}
	}



	float targetMarkerY = -50.0f;
	
	// Use this for initialization
	void Awake () {
		_player = GetComponent<Player> ();
	}
	
	// Update is called once per frame
	void Update () {
		// The target updates before input, so a press this frame steers at once.
		_ProcessMoveTarget ();
		_ProcessInput ();
	}

	void _ProcessMoveTarget(){
		if (Input.GetMouseButton (0)) {
			target_position_x = Camera.main.ScreenToWorldPoint(Input.mousePosition).x;
			is_target_valid = true;
		}
	}

	void _ProcessInput(){
		if (Input.GetKey (KeyCode.LeftArrow)) {
			_player.SetMoveDirection (Player.MoveDirection.Left);
			is_target_valid = false;
		} else if (Input.GetKey (KeyCode.RightArrow)) {
			_player.SetMoveDirection (Player.MoveDirection.Right);
			is_target_valid = false;
		} else if (_is_target_valid == false) {
			_player.SetMoveDirection (Player.MoveDirection.None);
		} else if ((_target_dir == true && target_position_x <= transform.position.x) ||
				   (_target_dir == false && target_position_x >= transform.position.x)) {
			// Example: a target at x 10 set from x 0 makes _target_dir true, and once x reaches 10
			// or more the target clears and the player stops.
			is_target_valid = false;
			_player.SetMoveDirection (Player.MoveDirection.None);
		} else if (transform.position.x < _target_position_x) {
			_player.SetMoveDirection (Player.MoveDirection.Right);
			
		} else {
			_player.SetMoveDirection (Player.MoveDirection.Left);
		}

	}

	// Use this for initialization
	void Start () {
		is_target_valid = false;
	}
}
