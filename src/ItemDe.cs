/*
 * Scales the player's x and y by efficacy; CheckDie then tests the result against its limits.
 */
using UnityEngine;

public class ItemDe : Item {

	protected override void CollectedByPlayer(Isiatama isi){
		isi.gameObject.transform.localScale = new Vector3 (
			isi.gameObject.transform.localScale.x * efficacy,
			isi.gameObject.transform.localScale.y * efficacy,
			isi.gameObject.transform.localScale.z);
	}
}
