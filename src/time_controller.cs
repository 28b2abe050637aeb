/*
 * Each frame takes the scaled deltaTime off the HUD's time_remain and redraws the timer, so a
 * timeScale of 0 stops the clock.
 */
using UnityEngine;

public class time_controller : MonoBehaviour {

	InGameGUI gui_script;

	void Start () {
		gui_script = GetComponent<InGameGUI> ();
	}

	void Update () {
		gui_script.time_remain -= Time.deltaTime;
		gui_script.update_time_gui ();
	}
}
