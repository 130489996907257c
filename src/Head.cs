/*
 * When a Stone hits the head in ura mode, the head is destroyed, the stone's explosion is spawned
 * and the round ends. Otherwise the stone explodes and 100 points are added.
 */
using UnityEngine;

public class Head : MonoBehaviour {

	public bool uraFlag;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void OnCollisionEnter2D(Collision2D c){
		var stone = c.gameObject.GetComponent<Stone> ();
		if (stone != null) {
			if(uraFlag){
				Destroy(gameObject);
				Object.Instantiate(stone.explosion, transform.position, new Quaternion());
				GameController.GameOvered("らくせきを　あたまでうけとめて　しんだ……");
			}else{

				stone.Explode ();
				GameController.AddScore (100);
			}
		}

	}
}
