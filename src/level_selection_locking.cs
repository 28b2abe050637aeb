/*
 * Each time this panel is enabled, it works out how many levels of the chosen mission are
 * playable. It uses the saved "levels_unlocked" count and main_menu_1.mission_no, then switches
 * the unlocked and locked object of each level slot.
 */
using UnityEngine;

public class level_selection_locking : MonoBehaviour {

	private int mission_selected;
	private int level_selected;
	public GameObject[] unlocked_levels;
	public GameObject[] locked_levels;

	private int levels_unlocked = 1;

	void OnEnable () {
		levels_unlocked = PlayerPrefs.GetInt ("levels_unlocked");
		mission_selected = main_menu_1.mission_no;
		level_selected = PlayerPrefs.GetInt ("Last_selected_level");
		Animator anim = unlocked_levels [level_selected % mission_sel_locking.levels_in_mission].GetComponent<Animator> ();

		int unlocked_level_no;
		// Sets how many slots of this mission are open. With 5 levels per mission and 7 unlocked,
		// mission 1 gets 2, mission 2 gets 0, and mission 0 falls to the else branch and gets 7.
		if (levels_unlocked / mission_sel_locking.levels_in_mission == mission_selected) {
			unlocked_level_no = levels_unlocked % mission_sel_locking.levels_in_mission;
		} else if (levels_unlocked / mission_sel_locking.levels_in_mission < mission_selected) {
			unlocked_level_no = 0;
		} else {
			unlocked_level_no = levels_unlocked;
		}
		for (int i = 1; i <= mission_sel_locking.levels_in_mission; i++) {
			//unlocked
			if (i <= unlocked_level_no) {
				unlocked_levels [i].SetActive (true);
			} else {
				unlocked_levels [i].SetActive (false);
			}
			//locked
			if (i > unlocked_level_no) {
				locked_levels [i].SetActive (true);
			} else {
				locked_levels [i].SetActive (false);
			}
		}
		Camera.main.SendMessage ("Click");
	}

}
