/*
 * Enabling raises "tut" to at least 2; complete_tut also deactivates the tutorial panel it sits
 * on.
 */
using UnityEngine;

public class tutorial : MonoBehaviour {

	// "tut" steps: 2 zoom, 4 shoot, 3 done.
	void OnEnable () {
		if (PlayerPrefs.GetInt ("tut") < 2) {
			PlayerPrefs.SetInt ("tut", 2);
		}
	}

	public void shoot_tut () {
		PlayerPrefs.SetInt ("tut", 4);
	}

	public void complete_tut () {
		PlayerPrefs.SetInt ("tut", 3);
		gameObject.SetActive (false);
	}
}
