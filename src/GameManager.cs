/*
 * Holds the level number and kill counts in statics that outlive scene loads; each level's Awake
 * zeroes the counts but keeps level_no, and a loss goes to InGameGUI.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	public static int level_no;
	public static int soldier_killed;
	public static int head_shot_count;
	public static int humvee_destroyed;
	public static int heli_destroyed;

	// Each level starts its counts from nothing.
	void Awake () {
		soldier_killed = 0;
		head_shot_count = 0;
		humvee_destroyed = 0;
		heli_destroyed = 0;
	}

	public void game_lost_called () {
		GetComponent<InGameGUI> ().game_is_ended (false);
	}
}
