/*
 * Spends air strikes and medic packs saved in PlayerPrefs and keeps the HUD counts in step. Each
 * action lowers its saved count by one, acts on the level, then sends all three counts again to
 * the InGameGUI found by the ingamegui tag at Start. Start must have run before either action is
 * called.
 */
using UnityEngine;

public class store_item_controller : MonoBehaviour {

	InGameGUI gui_script;

	void Start () {
		gui_script = GameObject.FindGameObjectWithTag ("ingamegui").GetComponent<InGameGUI> ();
		calculate_variable_values ();
	}

	public void calculate_variable_values () {
		gui_script.set_items_gui_values (PlayerPrefs.GetInt ("air_strike_count"), PlayerPrefs.GetInt ("medic_pack_count"), PlayerPrefs.GetInt ("shield_count"));
	}

	public void bombard_enemies () {
		PlayerPrefs.SetInt ("air_strike_count", PlayerPrefs.GetInt ("air_strike_count") - 1);
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag ("enemy")) {
			enemy.SetActive (false);
			GameManager.soldier_killed++;
		}
		gui_script.update_soldier_killed ();
		calculate_variable_values ();
	}

	public void use_medic_kit () {
		PlayerPrefs.SetInt ("medic_pack_count", PlayerPrefs.GetInt ("medic_pack_count") - 1);
		gui_script.health_changes (0);
		calculate_variable_values ();
	}
}
