/*
 * Base for the xunit tests, run one at a time because they all share Engine's static scene, time
 * and prefs. Its constructor runs before each test and resets prefs, time scale, platform and the
 * quit flag, and its helpers send taps through Program.run and look up active objects by name.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts from a fresh install and taps as the example does.
public class game_test {

	public game_test () {
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		Application.platform = RuntimePlatform.LinuxPlayer;
		Engine.quit_requested = false;
	}

	protected static void tap (string line) {
		Program.run (line);
	}

	protected static bool shown (string name) {
		return GameObject.Find (name) != null;
	}

	protected static T find<T> (string name) {
		return GameObject.Find (name).GetComponent<T> ();
	}

	protected static string text (string name) {
		return find<Text> (name).text;
	}

	protected static T script<T> () where T : MonoBehaviour {
		return (T)UnityEngine.Object.FindObjectOfType (typeof(T));
	}

	/// <summary>
	/// Captures what the action writes to Console.Out, restoring the previous writer even when the
	/// action throws.
	/// </summary>
	protected static string output (Action action) {
		TextWriter console = Console.Out;
		StringWriter writer = new StringWriter ();
		Console.SetOut (writer);
		try {
			action ();
		} finally {
			Console.SetOut (console);
		}
		return writer.ToString ();
	}
}
