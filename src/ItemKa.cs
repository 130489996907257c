/*
 * Multiplies the body child's x and y scale by efficacy and leaves the player's own scale, which
 * CheckDie tests, as it is.
 */
using UnityEngine;

public class ItemKa : Item {

	protected override void CollectedByPlayer(Isiatama isi){
		Body body = isi.GetComponentInChildren<Body> ();
		body.gameObject.transform.localScale = new Vector3 (
			body.gameObject.transform.localScale.x * efficacy,
			body.gameObject.transform.localScale.y * efficacy,
			body.gameObject.transform.localScale.z);
	}
}
