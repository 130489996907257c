using UnityEngine;

/// <summary>
/// Removes the whole GameObject once its particle system has stopped playing.
/// </summary>
[RequireComponent(typeof(ParticleSystem))]
public class DestroyOnParticleStop : MonoBehaviour {


	private ParticleSystem _particleSystem;
	
	// Use this for initialization
	void Awake () {
		_particleSystem = this.GetComponent<ParticleSystem> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Also true if the system never started, so the object goes on its first Update.
		if (!_particleSystem.isPlaying) {
			Destroy (this.gameObject);
		}
	}
}
