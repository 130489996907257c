using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Loads a scene as the host builds it, at time 0 with fresh PlayerPrefs, and plays typed commands.</summary>
public abstract class Play {
	static Play () {
		Scenes.Register ();
	}

	protected static void Load (string scene, params (string, int)[] prefs) {
		Engine.Quit ();
		Engine.PrefsFile = Path.Combine (Path.GetTempPath (), Guid.NewGuid () + ".txt");
		foreach (var (key, value) in prefs)
			PlayerPrefs.SetInt (key, value);
		UnityEngine.Random.InitState (1);
		Engine.frame = 0;
		Engine.Load (scene);
	}

	/// <summary>Stops the generator before its first frame, so that only the stones a test drops fall.</summary>
	protected static StoneGenerator Quiet () {
		var generator = Find<StoneGenerator> ();
		generator.enabled = false;
		return generator;
	}

	protected static GameObject Prefab (string name) {
		return Find<StoneGenerator> ().items.First (i => i.name == name);
	}

	protected static void Run (params string[] commands) {
		foreach (var c in commands)
			Assert.True (Host.Run (c), c);
	}

	protected static string Text (string name) {
		return GameObject.Find (name)?.GetComponent<Text> ().text;
	}

	protected static T Find<T> () where T : UnityEngine.Object {
		return UnityEngine.Object.FindObjectOfType<T> ();
	}

	protected static bool Has (string name) {
		return Engine.Objects.Any (g => g.name == name);
	}

	/// <summary>Drops a copy of the generator's stone or item prefab at a point of the world.</summary>
	protected static GameObject Drop (GameObject prefab, float x, float y) {
		return (GameObject)UnityEngine.Object.Instantiate (prefab, new Vector3 (x, y), new Quaternion ());
	}
}
