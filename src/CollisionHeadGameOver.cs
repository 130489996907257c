using UnityEngine;

/// <summary>
/// Ends the game with the Siin text when the head touches this collider.
/// </summary>
public class CollisionHeadGameOver : MonoBehaviour {

	public string Siin = "せっていされてぬ";

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}



	/// <summary>
	/// Only a Head triggers game over; other colliders are ignored.
	/// </summary>
	void OnCollisionEnter2D(Collision2D c){
		var head = c.gameObject.GetComponent<Head> ();
		if (head != null) {
			GameController.GameOvered(Siin);
		}
	}
}
