using System;
using UnityEngine;
using UnityEngine.UI;

// The host's part: starts the main menu, then reads one command a line (see README.md).
public static class Program {

	static void Main () {
		scenes.start ("main_menu");
		string line;
		while (!Engine.quit_requested && (line = Console.ReadLine ()) != null) {
			try {
				run (line);
			} catch (Exception e) {
				Console.WriteLine ("error: " + e.Message);
			}
		}
		PlayerPrefs.Save ();
	}

	public static void run (string line) {
		string[] words = line.Trim ().Split (' ');
		if (words [0] == "wait") {
			Engine.wait (float.Parse (words [1]));
		} else if (words [0] == "show") {
			foreach (GameObject obj in Engine.objects) {
				if (obj.activeSelf) {
					Text text = obj.GetComponent<Text> ();
					Console.WriteLine (text == null ? obj.name : obj.name + ": " + text.text);
				}
			}
		} else if (GameObject.Find (words [0]) == null) {
			Console.WriteLine ("no active object " + words [0]);
		} else {
			if (words.Length > 2) {
				GameObject.Find (words [0]).SendMessage (words [1], argument (words [2]));
			} else {
				GameObject.Find (words [0]).SendMessage (words [1]);
			}
			// A tap that loads a scene runs the new scene's first frame too.
			if (Engine.frame ()) {
				Engine.frame ();
			}
		}
	}

	// An int, true or false, an active object of that name, else the word itself.
	static object argument (string word) {
		if (int.TryParse (word, out int number)) {
			return number;
		}
		if (bool.TryParse (word, out bool flag)) {
			return flag;
		}
		return (object)GameObject.Find (word) ?? word;
	}
}
