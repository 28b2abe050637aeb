using UnityEngine;

public class store : MonoBehaviour {

	GameObject prev_panel;

	// The last panel given is the one the store returns to.
	public void prev_panel_rec (GameObject panel) {
		prev_panel = panel;
	}

	public void set_prev_panel (GameObject panel) {
		prev_panel = panel;
	}

	public void close_pressed () {
		gameObject.SetActive (false);
		prev_panel.SetActive (true);
	}
}
