/*
 * Builds the game's two scenes in code for the host and the tests. The static constructor
 * registers one builder per scene with Engine, and load has Engine.apply_load clear every object
 * and run the chosen builder straight away. Each builder makes the objects its scripts later look
 * up by name or tag, wires the fields it knows, leaves the rest to fill, and ends with build_both.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The game's two scenes, built in code: "main_menu" (0) and the level "1" (1).
public static class scenes {

	/// <summary>
	/// Runs on the first use of scenes, so scene names resolve only after that; the order of the
	/// add_scene calls gives main_menu index 0 and "1" index 1, which Application.loadedLevel then
	/// reports.
	/// </summary>
	static scenes () {
		Engine.add_scene ("main_menu", build_menu);
		Engine.add_scene ("1", build_level);
	}

	public static void load (string name) {
		// LoadLevel only marks the scene as pending; apply_load builds it now, so callers see the
		// new objects without waiting for a frame.
		Application.LoadLevel (name);
		Engine.apply_load ();
	}

	// Loads the scene and runs its first frame.
	public static void start (string name) {
		load (name);
		Engine.frame ();
	}

	static void build_menu () {
		main_menu_1 menu_script = make ("main_menu", "Untagged", true).AddComponent<main_menu_1> ();
		menu_script.gameObject.AddComponent<links> ();
		switch_button ("music_btn", true);
		switch_button ("sound_btn", false);
		menu_script.store_panel = make ("store_panel", "store", false);
		menu_script.store_panel.AddComponent<store> ();
		menu_script.Loading_panel = make ("Loading_panel", "Untagged", false);
		menu_script.Loading_panel.AddComponent<loading> ();
		menu_script.level_selection_panel = make ("level_selection_panel", "Untagged", false);
		level_selection_locking locking = menu_script.level_selection_panel.AddComponent<level_selection_locking> ();
		locking.unlocked_levels = new GameObject[31];
		locking.locked_levels = new GameObject[31];
		for (int i = 0; i <= 30; i++) {
			locking.unlocked_levels [i] = make ("unlocked_level_" + i, "Untagged", false);
			locking.locked_levels [i] = make ("locked_level_" + i, "Untagged", false);
		}
		GameObject play_text = make ("play_text", "Untagged", true);
		play_text.AddComponent<Text> ();
		play_text.AddComponent<language_changer> ().language_strings = new string[] { "Play", "Jouer" };
		// fill runs after the explicit wiring, so it only creates objects for fields that are
		// still null.
		fill (menu_script);
		build_both ();
	}

	static void switch_button (string name, bool is_music) {
		GameObject button = make (name, "Untagged", true);
		button.AddComponent<Image> ();
		sprite_switch switch_script = button.AddComponent<sprite_switch> ();
		switch_script.Ismusic = is_music;
		switch_script.image_1 = new Sprite ();
		switch_script.image_2 = new Sprite ();
	}

	// A simple, timed prisoner level with three enemies; the objective shows first.
	static void build_level () {
		InGameGUI gui = make ("ingamegui", "ingamegui", true).AddComponent<InGameGUI> ();
		gui.gameObject.AddComponent<GameManager> ();
		gui.gameObject.AddComponent<time_controller> ();
		gui.time_remain = 120;
		// Both fields refer to the same panel object.
		gui.ingame_penel = gui.ingame_panel = make ("ingame_panel", "Untagged", false);
		gui.mission_objective_panel = make ("mission_objective_panel", "Untagged", true);
		gui.timer_image = make ("timer_image", "Untagged", true);
		gui.store_panel = make ("store_panel", "Untagged", false);
		gui.store_panel.AddComponent<store> ();
		gui.loading_obj = make ("loading_obj", "Untagged", false);
		gui.loading_obj.AddComponent<loading> ();
		gui.tutorial_panel = make ("tutorial_panel", "tutorial", false);
		gui.tutorial_panel.AddComponent<tutorial> ();
		GameObject player = make ("player", "Untagged", true);
		player.AddComponent<FPSController> ();
		fill (player.AddComponent<FPSInputController> ());
		player.AddComponent<GunHanddle> ();
		array_start_pos settings = make ("env", "env", true).AddComponent<array_start_pos> ();
		settings.is_prisonor_level = true;
		settings.is_simple_level = true;
		make ("store_item_controller", "store_item_controller", true).AddComponent<store_item_controller> ();
		GameObject fade_obj = make ("fade", "fade", true);
		fade_obj.AddComponent<Image> ();
		fade_obj.AddComponent<fade> ();
		for (int i = 1; i <= 3; i++) {
			// Three active objects tagged enemy with no components;
			// store_item_controller.bombard_enemies finds and deactivates them.
			make ("enemy_" + i, "enemy", true);
		}
		fill (gui);
		build_both ();
	}

	static void build_both () {
		GameObject main_camera = make ("Main Camera", "MainCamera", true);
		main_camera.AddComponent<Camera> ();
		fill (main_camera.AddComponent<sound_controller> ());
		make ("ads", "ads_obj", true).AddComponent<ads_manager> ();
		// On an object of its own, so that a share_game tap reaches only the menu's or the HUD's.
		make ("share", "Untagged", true).AddComponent<Share> ();
	}

	static GameObject make (string name, string tag, bool active) {
		GameObject obj = new GameObject (name);
		obj.tag = tag;
		obj.SetActive (active);
		return obj;
	}

	// Each empty field gets a new object named after it: an inactive panel, or an active one
	// holding the component that the field asks for.
	static void fill (MonoBehaviour script) {
		// GetFields with no binding flags returns only public fields, so private fields are never
		// filled.
		foreach (FieldInfo field in script.GetType ().GetFields ()) {
			// Fields already set are skipped here, and so is every value-typed field, whose boxed
			// value is never null.
			if (field.GetValue (script) != null) {
			} else if (field.FieldType == typeof(GameObject)) {
				field.SetValue (script, make (field.Name, "Untagged", false));
			} else if (field.FieldType.IsSubclassOf (typeof(Component))) {
				// For example, a Text field named x gets a new active object x with a Text added,
				// reachable by GameObject.Find; fields of other types, such as string or float,
				// get nothing.
				field.SetValue (script, make (field.Name, "Untagged", true).AddComponent (field.FieldType));
			}
		}
	}
}
