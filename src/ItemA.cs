/*
 * Multiplies the head child's x and y scale by efficacy; with the default 2.0, a head of scale 1
 * becomes 2.
 */
using UnityEngine;

public class ItemA : Item {

	protected override void CollectedByPlayer(Isiatama isi){
		Head head = isi.GetComponentInChildren<Head> ();
		head.gameObject.transform.localScale = new Vector3 (
			head.gameObject.transform.localScale.x * efficacy,
			head.gameObject.transform.localScale.y * efficacy,
			head.gameObject.transform.localScale.z);
	}
}
