using UnityEngine;


/// <summary>
/// Explodes any Stone that hits this collider, such as the ground.
/// </summary>
public class CollisionStoneDestroyer : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}





	void OnCollisionEnter2D(Collision2D c){
		var stone = c.gameObject.GetComponent<Stone> ();
		if (stone != null) {
			stone.Explode ();
		}
	}
}
