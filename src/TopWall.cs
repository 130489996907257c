using UnityEngine;

public class TopWall : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// A stone reaching the top wall means the pile has grown too high, ending the game.
	/// </summary>
	void OnCollisionEnter2D (Collision2D c) {
		Stone stone = c.gameObject.GetComponent <Stone> ();
		if (stone != null) {
			GameController.GameOvered ("いわが おおすぎて\u3000あっしした");
		}
	}
}
