/*
 * A single player for a list of clips set in the Inspector, shared through the static instance.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundManager : MonoBehaviour {

	public static SoundManager instance;
	public List<AudioClip> sounds = new List<AudioClip> ();
	AudioSource audioSource;
	
	void Awake () {
		if(instance == null){
			instance = this;
		}
		else{
			Debug.LogError("Multi SoundManager are instantiated.");
			Destroy(gameObject);
		}
		audioSource = this.GetComponent<AudioSource> ();
	}

	
	void OnDestroy(){
		if (instance == this)
			instance = null;
	}

	/// <summary>
	/// Returns the clip's playing time in seconds, its length divided by pitch, or -1 when idx is
	/// out of range; a 2-second clip at pitch 0.5 gives 4.
	/// </summary>
	public float Play(int idx, float pitch = 1.0f){

		if (idx >= sounds.Count || idx < 0)
			return -1.0f;

		audioSource.pitch = pitch;
		audioSource.PlayOneShot (sounds [idx]);
		return sounds [idx].length / pitch;
	}


	void Start () {

	}
	
	void Update () {

	}
}
