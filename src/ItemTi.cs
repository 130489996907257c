/*
 * Divides the x and y scale by efficacy; with 2.0, a scale of 1 becomes 0.5 both ways.
 */
using UnityEngine;

public class ItemTi : Item {

	protected override void CollectedByPlayer(Isiatama isi){
		isi.gameObject.transform.localScale = new Vector3 (
			isi.gameObject.transform.localScale.x / efficacy,
			isi.gameObject.transform.localScale.y / efficacy,
			isi.gameObject.transform.localScale.z);
	}
}
