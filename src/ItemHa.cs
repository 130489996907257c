/*
 * Calls Hagaru, which counts toward hageLimit.
 */
using UnityEngine;

public class ItemHa : Item {

	protected override void CollectedByPlayer(Isiatama isi){
		isi.Hagaru ();
	}
}
