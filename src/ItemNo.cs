/*
 * Multiplies only the y scale by efficacy; with 2.0, a height of 1 becomes 2.
 */
using UnityEngine;

public class ItemNo : Item {

	protected override void CollectedByPlayer(Isiatama isi){
		isi.gameObject.transform.localScale = new Vector3 (
			isi.gameObject.transform.localScale.x,
			isi.gameObject.transform.localScale.y * efficacy,
			isi.gameObject.transform.localScale.z);
	}
}
