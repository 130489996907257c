/*
 * Shared base that holds the move direction; an input controller sets it and a subclass reads it
 * each frame. It starts as None.
 */
using UnityEngine;

public abstract class Player : MonoBehaviour {
	public enum MoveDirection{
		Left, Right, None
	};
	
	
	private MoveDirection _move_direction = MoveDirection.None;

	
	public void SetMoveDirection(MoveDirection md){
		_move_direction = md;
	}
	
	public MoveDirection GetMoveDirection(){
		return _move_direction;
	}

	
}
