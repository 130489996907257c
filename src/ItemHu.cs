/*
 * Multiplies only the x scale by efficacy; with 2.0, a width of 1 becomes 2.
 */
using UnityEngine;

public class ItemHu : Item {

	protected override void CollectedByPlayer(Isiatama isi){
		isi.gameObject.transform.localScale = new Vector3 (
			isi.gameObject.transform.localScale.x * efficacy,
			isi.gameObject.transform.localScale.y,
			isi.gameObject.transform.localScale.z);
	}
}
