/*
 * Applies the Music and Sound prefs to the music and click sources.
 */
using UnityEngine;

public class sound_controller : MonoBehaviour {

	public AudioSource click_sound;
	public AudioSource music_sound;

	void Start () {
		// Update runs first so that the music starts already muted when the pref says so.
		Update ();
		music_sound.Play ();
	}

	// "yes" means muted.
	void Update () {
		music_sound.mute = PlayerPrefs.GetString ("Music") == "yes";
	}

	public void Click () {
		if (PlayerPrefs.GetString ("Sound") != "yes") {
			click_sound.Play ();
		}
	}

	public void play_click_sound () {
		Click ();
	}
}
