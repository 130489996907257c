/*
 * Base for pickups that destroy themselves after existTime seconds. On touching an Isiatama or
 * Tohuatama, found through the parent chain, it calls the matching CollectedByPlayer overload.
 */
using UnityEngine;

public abstract class Item : MonoBehaviour{

	public string itemName = "あいて～む";
	public string itemNameUra = "あいてぇむ……";
	public float efficacy = 2.0f;
	public float existTime = 5.0f;
	private float _startTime;

	// Use this for initialization
	void Start () {
		_startTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.time - _startTime >= existTime) {
			Destroy(gameObject);
		}
	}



	void OnCollisionEnter2D(Collision2D c){
		
		// GetComponentInParent lets a hit on a child, such as the head or body, count for the
		// player.
		var isi = c.gameObject.GetComponentInParent<Isiatama> ();
		if (isi != null) {
			CollectedByPlayer (isi);
			isi.ItemGot();
			return;
		}
		
		var tohu = c.gameObject.GetComponentInParent<Tohuatama> ();
		if (tohu != null) {
			CollectedByPlayer(tohu);

			return;
		}
		
		
	}

	protected abstract void CollectedByPlayer (Isiatama isi);
	/// <summary>
	/// Empty by default; among these items only ItemFi overrides it.
	/// </summary>
	protected virtual void CollectedByPlayer(Tohuatama tohu){}
}
