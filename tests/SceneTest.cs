using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

//Each test starts afresh: no settings, game time running, the sound object made anew, and what the engine prints kept.
public abstract class SceneTest {
	protected readonly StringWriter output = new StringWriter();

	/// <summary>
	/// Tests run one at a time because Console, PlayerPrefs, Time and the engine's objects are
	/// shared by the whole process.
	/// </summary>
	protected SceneTest() {
		// Debug output goes to Console, so tests can check what was printed.
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		UnityEngine.Object.Destroy(GameObject.Find("SoundManager"));
	}

	protected static AudioSource Music() {
		return GameObject.Find("SoundManager").GetComponent<AudioSource>();
	}
}
