/*
 * Plays level "1" by tapping its HUD, pause menu, store, tutorial and end screens, then checks
 * prefs, statics and which objects are active. Prefs and GameManager statics that the level reads
 * are set before scenes.start, and play moves on with Engine.frame and Engine.wait, whose frames
 * last 0.02 s times Time.timeScale.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class level_tests : game_test {

	[Fact]
	public void the_hud_starts_full_with_the_saved_counts () {
		PlayerPrefs.SetInt ("air_strike_count", 4);
		PlayerPrefs.SetInt ("medic_pack_count", 1);
		// Set before the load; GameManager's Awake zeroes it, hence the "0" below.
		GameManager.soldier_killed = 3;
		scenes.start ("1");
		Assert.Equal ("100", text ("health_value_count"));
		Assert.Equal (1, find<Image> ("Health_img").fillAmount);
		Assert.Equal ("0", text ("enemies_killed_count"));
		Assert.Equal ("0", text ("head_shot_count_text"));
		Assert.Equal ("4", text ("air_strike_count"));
		Assert.Equal ("1", text ("medi_kit_count"));
		Assert.True (find<Text> ("time_remain_text").enabled);
		// load without start builds the level but runs no frame, so the flag is changed before the
		// level's first frame.
		scenes.load ("1");
		script<array_start_pos> ().is_prisonor_level = false;
		Engine.frame ();
		Assert.False (shown ("timer_image"));
		Assert.False (find<Text> ("time_remain_text").enabled);
	}

	[Fact]
	public void pause_resume_restart_home_and_next () {
		GameManager.level_no = 4;
		scenes.start ("1");
		InGameGUI gui = script<InGameGUI> ();
		tap ("ingamegui paused_btn_pressed");
		Assert.True (shown ("pause_panel"));
		Assert.Equal (1, gui.Mode);
		Assert.Equal (0, Time.timeScale);
		tap ("ingamegui resume_pressed");
		Assert.False (shown ("pause_panel"));
		Assert.Equal (0, gui.Mode);
		Assert.Equal (1, Time.timeScale);
		tap ("ingamegui paused_btn_pressed");
		tap ("ingamegui restart_btn_pressed");
		// Restart reloads the scene, so a new InGameGUI replaces the old one.
		Assert.NotSame (gui, script<InGameGUI> ());
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
		tap ("ingamegui paused_btn_pressed");
		// Next raises level_no from 4 to 5 and reloads scene 1 with time running again.
		tap ("ingamegui next_button_pressed");
		Assert.Equal (5, GameManager.level_no);
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
		tap ("ingamegui paused_btn_pressed");
		tap ("ingamegui home_btn_pressed");
		Assert.Equal (0, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
		scenes.start ("1");
		// With adv_obj cleared, pausing must still play the click sound and reach Mode 1.
		script<InGameGUI> ().adv_obj = null;
		Assert.Contains ("click_sound plays", output (() => tap ("ingamegui paused_btn_pressed")));
		Assert.Equal (1, script<InGameGUI> ().Mode);
	}

	[Fact]
	public void zoom_fades_once_a_crossing_and_early_fire_loses_an_agent_level () {
		scenes.start ("1");
		Slider slider = find<Slider> ("zoom_slider");
		Image fade_image = find<Image> ("fade");
		tap ("player zoom_pressed");
		Assert.Equal (1, slider.value);
		// The zoom tap turns the screen black at once; fade clears it at 2 alpha per second, so
		// after 1 s it is back to 0.
		Assert.True (fade_image.color.a > 0.9f);
		Engine.wait (1);
		Assert.Equal (0, fade_image.color.a);
		tap ("player zoom_pressed");
		Assert.Equal (0, slider.value);
		Assert.True (fade_image.color.a > 0.9f);
		Engine.wait (1);
		// Moving the slider off 0 by hand also starts a fade: 0.3 s is 15 frames, which at 0.04
		// alpha each leaves about 0.4, inside the range checked.
		slider.value = 0.05f;
		Engine.wait (0.3f);
		Assert.InRange (fade_image.color.a, 0.1f, 0.9f);
		// This shot leaves a simple level running; the same shot after is_simple_level is cleared
		// shows the fail panel.
		tap ("player shoot_pressed");
		Assert.False (shown ("level_fail_panel"));
		script<array_start_pos> ().is_simple_level = false;
		tap ("player shoot_pressed");
		Assert.True (shown ("level_fail_panel"));
	}

	[Fact]
	public void the_tutorial_steps_through_zoom_and_shoot_once () {
		// From tut 0, OK on the objective shows the tutorial and raises tut to 2, zoom moves it to
		// 4, and shoot sets 3 and hides the panel.
		PlayerPrefs.SetInt ("tut", 0);
		scenes.start ("1");
		tap ("ingamegui mission_objective_ok_pressed");
		Assert.True (shown ("tutorial_panel"));
		Assert.Equal (2, PlayerPrefs.GetInt ("tut"));
		tap ("player zoom_pressed");
		Assert.Equal (4, PlayerPrefs.GetInt ("tut"));
		tap ("player shoot_pressed");
		Assert.Equal (3, PlayerPrefs.GetInt ("tut"));
		Assert.False (shown ("tutorial_panel"));
		// With tut at 3, a second run of the level does not show the tutorial again.
		scenes.start ("1");
		tap ("ingamegui mission_objective_ok_pressed");
		Assert.False (shown ("tutorial_panel"));
	}

	[Fact]
	public void air_strikes_and_medic_kits_are_used_or_bought () {
		PlayerPrefs.SetInt ("air_strike_count", 2);
		PlayerPrefs.SetInt ("medic_pack_count", 1);
		scenes.start ("1");
		tap ("ingamegui mission_objective_ok_pressed");
		// Two strikes become one, and all three enemies go, counted as 3 kills.
		tap ("ingamegui air_strike_pressed");
		Assert.Equal (1, PlayerPrefs.GetInt ("air_strike_count"));
		Assert.Equal ("1", text ("air_strike_count"));
		Assert.Empty (GameObject.FindGameObjectsWithTag ("enemy"));
		Assert.Equal ("3", text ("enemies_killed_count"));
		// 40 damage takes health to 60; the one medic kit restores it to 100 and leaves 0 kits.
		tap ("ingamegui health_changes 40");
		tap ("ingamegui medi_kit_pressed");
		Assert.Equal ("100", text ("health_value_count"));
		Assert.Equal (0, PlayerPrefs.GetInt ("medic_pack_count"));
		// With no kits left, the tap opens the store instead.
		tap ("ingamegui medi_kit_pressed");
		Assert.True (shown ("store_panel"));
		tap ("store_panel close_pressed");
		// The first strike spends the last one, and the second finds none and opens the store over
		// the HUD; closing it brings back ingame_panel.
		tap ("ingamegui air_strike_pressed");
		tap ("ingamegui air_strike_pressed");
		Assert.True (shown ("store_panel"));
		Assert.False (shown ("ingame_panel"));
		tap ("store_panel close_pressed");
		Assert.False (shown ("store_panel"));
		Assert.True (shown ("ingame_panel"));
	}

	[Fact]
	public void a_won_level_pays_unlocks_and_ends_after_a_second_of_play () {
		PlayerPrefs.SetInt ("levels_unlocked", 3);
		PlayerPrefs.SetInt ("total_coins", 5);
		GameManager.level_no = 3;
		scenes.start ("1");
		GameManager.humvee_destroyed = 1;
		GameManager.heli_destroyed = 1;
		GameManager.head_shot_count = 2;
		// From 5 coins the win pays 60, giving 65, and winning level 3 raises levels_unlocked from
		// 3 to 4.
		tap ("ingamegui game_is_ended true");
		Assert.Equal (65, PlayerPrefs.GetInt ("total_coins"));
		Assert.Equal (4, PlayerPrefs.GetInt ("levels_unlocked"));
		Assert.Equal (0, PlayerPrefs.GetInt ("air_strike_count"));
		Assert.True (shown ("level_success_panel"));
		Assert.Equal ("60", text ("game_end_total_coins"));
		InGameGUI gui = script<InGameGUI> ();
		// The level ends after a delay counted in game time: 2 s paused adds nothing, Mode is
		// still 0 after 0.8 s of play and 2 after 1.1 s.
		tap ("ingamegui paused_btn_pressed");
		Engine.wait (2);
		tap ("ingamegui resume_pressed");
		Engine.wait (0.8f);
		Assert.Equal (0, gui.Mode);
		Engine.wait (0.3f);
		Assert.Equal (2, gui.Mode);
		// Once the level has ended, a loss changes no coins and shows no fail panel.
		tap ("ingamegui game_is_ended false");
		Assert.Equal (65, PlayerPrefs.GetInt ("total_coins"));
		Assert.False (shown ("level_fail_panel"));
		// Winning level 9 with 9 unlocked gives 3 air strikes, where level 3 above gave none.
		PlayerPrefs.SetInt ("levels_unlocked", 9);
		GameManager.level_no = 9;
		scenes.start ("1");
		tap ("ingamegui game_is_ended true");
		Assert.Equal (3, PlayerPrefs.GetInt ("air_strike_count"));
	}

	[Fact]
	public void a_lost_level_pays_nothing_and_the_store_returns_to_it () {
		PlayerPrefs.SetInt ("total_coins", 5);
		scenes.start ("1");
		// adv_obj is cleared as in the pause test; the loss pays nothing.
		script<InGameGUI> ().adv_obj = null;
		tap ("ingamegui game_lost_called");
		Assert.True (shown ("level_fail_panel"));
		Assert.Equal (5, PlayerPrefs.GetInt ("total_coins"));
		// Buy hides the fail panel and opens the store, which brings it back on close.
		tap ("ingamegui buy_button_pressed");
		Assert.True (shown ("store_panel"));
		Assert.False (shown ("level_fail_panel"));
		tap ("store_panel close_pressed");
		Assert.True (shown ("level_fail_panel"));
	}

	[Fact]
	public void the_timer_counts_down_turns_red_and_loses_at_zero () {
		scenes.start ("1");
		InGameGUI gui = script<InGameGUI> ();
		// After one 0.02 s frame, 125.40 s shows as 02:05, whole minutes and seconds.
		gui.time_remain = 125.42f;
		Engine.frame ();
		Assert.Equal ("02:05", text ("time_remain_text"));
		Assert.NotEqual (Color.red, find<Text> ("time_remain_text").color);
		// One frame brings the time to 9.99, where the text is red.
		gui.time_remain = 10.01f;
		Engine.frame ();
		Assert.Equal (Color.red, find<Text> ("time_remain_text").color);
		// 10.1 s is about 505 frames, enough to pass zero and fail; after that the text stops
		// changing.
		Engine.wait (10.1f);
		Assert.True (shown ("level_fail_panel"));
		string stopped = text ("time_remain_text");
		Engine.wait (1);
		Assert.Equal (stopped, text ("time_remain_text"));
	}

	[Fact]
	public void negative_damage_is_shield_and_health_stays_within_0_and_100 () {
		scenes.start ("1");
		// -20 counts as a shield and health stays 100; 130 damage stops at 0, with the bar empty.
		tap ("ingamegui health_changes -20");
		Assert.Equal ("100", text ("health_value_count"));
		Assert.Equal (1, find<Image> ("Health_img").fillAmount);
		tap ("ingamegui health_changes 130");
		Assert.Equal ("0", text ("health_value_count"));
		Assert.Equal (0, find<Image> ("Health_img").fillAmount);
	}

	[Fact]
	public void saved_rockets_keep_the_fewer () {
		PlayerPrefs.SetInt ("saved_missiles", 5);
		scenes.start ("1");
		InGameGUI gui = script<InGameGUI> ();
		// check_for_rockets saves the fewer of the saved count and rocket_remaining: 5 against 7
		// keeps 5, then 3 replaces it.
		gui.rocket_remaining = 7;
		tap ("ingamegui check_for_rockets");
		Assert.Equal (5, PlayerPrefs.GetInt ("saved_missiles"));
		gui.rocket_remaining = 3;
		tap ("ingamegui check_for_rockets");
		Assert.Equal (3, PlayerPrefs.GetInt ("saved_missiles"));
	}

	[Fact]
	public void after_a_level_the_rate_and_share_prompts_and_coin_rewards () {
		PlayerPrefs.SetInt ("yes_no_rate_us", 1);
		PlayerPrefs.SetInt ("total_coins", 5);
		PlayerPrefs.SetInt ("levels_unlocked", 5);
		GameManager.level_no = 1;
		// With yes_no_rate_us 1 and the iterator at 1, the first check shows the rate panel, the
		// check after rating shows share, and the next shows neither.
		InGameGUI.rate_us_iterator = 1;
		scenes.start ("1");
		tap ("ingamegui check_for_rate");
		Assert.True (shown ("rate_us_panel"));
		Assert.True (shown ("next_btn"));
		tap ("ingamegui rate_us_pressed");
		tap ("ingamegui check_for_rate");
		Assert.False (shown ("rate_us_panel"));
		Assert.True (shown ("share_us_panel"));
		tap ("ingamegui check_for_rate");
		Assert.False (shown ("share_us_panel"));
		// Sharing adds 100 coins, 5 to 105, and records share_us_propmt as 1.
		tap ("ingamegui share_game");
		Assert.Equal (105, PlayerPrefs.GetInt ("total_coins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("share_us_propmt"));
		Assert.True (shown ("share_added_coins"));
		scenes.start ("1");
		GameManager.head_shot_count = 2;
		tap ("ingamegui game_is_ended true");
		// From 105, the win and the reward video together bring the total to 125, and
		// double_coins_text shows 20.
		tap ("ingamegui reward_video_add_coins");
		Assert.Equal (125, PlayerPrefs.GetInt ("total_coins"));
		Assert.Equal ("20", text ("double_coins_text"));
	}

	[Fact]
	public void the_objective_ok_starts_play_once () {
		scenes.start ("1");
		// timeScale is forced to 0 to show that OK restarts time; a second OK after pausing
		// changes neither the time nor the HUD.
		Time.timeScale = 0;
		tap ("ingamegui mission_objective_ok_pressed");
		Assert.False (shown ("mission_objective_panel"));
		Assert.True (shown ("ingame_panel"));
		Assert.Equal (1, Time.timeScale);
		tap ("ingamegui paused_btn_pressed");
		tap ("ingamegui mission_objective_ok_pressed");
		Assert.Equal (0, Time.timeScale);
		Assert.False (shown ("ingame_panel"));
	}
}
