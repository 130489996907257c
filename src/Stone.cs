using UnityEngine;

public class Stone : MonoBehaviour {

	public GameObject explosion;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Spawns the explosion at the stone's position, then removes the stone.
	/// </summary>
	public void Explode(){
		Instantiate(explosion, transform.position, transform.rotation);
		Destroy (gameObject);
	}
}
