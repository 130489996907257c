/*
 * Calls ToreruHead, which frees the head only on the first call.
 */
using UnityEngine;

public class ItemTo : Item {

	protected override void CollectedByPlayer(Isiatama isi){
		isi.ToreruHead ();
	}
}
