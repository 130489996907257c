/*
 * Calls Nugeru, which counts toward nugeLimit.
 */
using UnityEngine;

public class ItemNu : Item {

	protected override void CollectedByPlayer(Isiatama isi){
		isi.Nugeru ();
	}
}
