/*
 * Sets the StoneGenerator's itemFever for Isiatama and its stoneFever for Tohuatama, both to
 * efficacy.
 */
using UnityEngine;

public class ItemFi : Item {

	protected override void CollectedByPlayer(Isiatama isi){
		StoneGenerator sg = FindObjectOfType<StoneGenerator> ();
		sg.itemFever = efficacy;
	}

	protected override void CollectedByPlayer(Tohuatama tohu){
		StoneGenerator sg = FindObjectOfType<StoneGenerator> ();
		sg.stoneFever = efficacy;
	}
}
