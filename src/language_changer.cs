using UnityEngine;
using UnityEngine.UI;

public class language_changer : MonoBehaviour {

	public static int language_number;
	// One string for each language, in the order of their numbers.
	public string[] language_strings;
	Text text_com;

	void Awake () {
		language_number = PlayerPrefs.GetInt ("language_selected");
		text_com = GetComponent<Text> ();
	}

	void Update () {
		text_com.text = language_strings [language_number];
	}
}
