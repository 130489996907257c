/*
 * Sets the StoneGenerator's stoneFever to efficacy for Isiatama.
 */
using UnityEngine;

public class ItemI : Item {

	protected override void CollectedByPlayer(Isiatama isi){
		StoneGenerator sg = FindObjectOfType<StoneGenerator> ();
		sg.stoneFever = efficacy;
	}
}
