using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays in a fresh copy of the example's level scene.
public abstract class SceneTest {
	protected readonly StringWriter output = new StringWriter();
	protected readonly GameObject player, truck;
	protected readonly ScriptManager manager;
	protected readonly ButtonControls buttons;

	protected SceneTest() {
		Program.BuildScene();
		Console.SetOut(output);
		player = Get("Player");
		truck = Get("Truck");
		manager = Get("GameManager").GetComponent<ScriptManager>();
		buttons = Get("Canvas").GetComponent<ButtonControls>();
	}

	protected static GameObject Get(string name) {
		return Program.Get(name);
	}

	// Loads the level and plays its first frame.
	protected static void Begin(int level) {
		PlayerPrefs.SetInt("level", level);
		Program.Play(0.1f);
	}

	protected static bool Enabled<T>(string name) where T : Behaviour {
		return Get(name).GetComponent<T>().enabled;
	}
}
