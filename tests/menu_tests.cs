/*
 * Tests for the main_menu scene: each one starts the scene, taps its buttons and checks the saved
 * PlayerPrefs, which panels are visible and what the taps print. Some tests set prefs, the
 * platform or a component field first to steer the scene. Several start the scene a second time to
 * check that values saved by the first run change what the next start shows.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class menu_tests : game_test {

	/// <summary>
	/// Counts how many of the objects named prefix plus 1 to 30 are shown. With locked_level_4 to
	/// locked_level_30 shown, "locked_level_" gives 27.
	/// </summary>
	static int count (string prefix) {
		int shown_levels = 0;
		for (int i = 1; i <= 30; i++) {
			if (shown (prefix + i)) {
				shown_levels++;
			}
		}
		return shown_levels;
	}

	[Fact]
	public void first_start_sets_the_inventory_and_later_starts_show_the_menu_and_ads () {
		// On a first start the scene writes the starting inventory, tutorial and unlock values and
		// keeps the menu and ad panels hidden.
		scenes.start ("main_menu");
		Assert.Equal (5, PlayerPrefs.GetInt ("total_coins"));
		Assert.Equal (2, PlayerPrefs.GetInt ("air_strike_count"));
		Assert.Equal (2, PlayerPrefs.GetInt ("medic_pack_count"));
		Assert.True (PlayerPrefs.HasKey ("tut"));
		Assert.Equal (0, PlayerPrefs.GetInt ("tut"));
		Assert.Equal (1, PlayerPrefs.GetInt ("levels_unlocked"));
		Assert.False (shown ("main_menu_panel"));
		Assert.False (shown ("adv_panel"));
		// The second start finds the prefs written by the first one, so the menu and ad panel now
		// show.
		scenes.start ("main_menu");
		Assert.True (shown ("main_menu_panel"));
		Assert.True (shown ("adv_panel"));
	}

	[Fact]
	public void play_shows_the_missions_and_each_mission_shows_its_own_locks () {
		// With 33 levels unlocked, mission 0 shows all 30 unlocked, mission 1 shows 33 − 30 = 3
		// unlocked and 27 locked, and mission 2 shows none unlocked.
		PlayerPrefs.SetInt ("levels_unlocked", 33);
		scenes.start ("main_menu");
		tap ("main_menu play_btn_presssed");
		Assert.True (shown ("mission_selection_panel"));
		Assert.True (shown ("level_selection_panel"));
		Assert.False (shown ("main_menu_panel"));
		Assert.False (shown ("adv_panel"));
		tap ("main_menu mission_btn_pressed 0");
		Assert.Equal (30, count ("unlocked_level_"));
		tap ("main_menu mission_btn_pressed 1");
		Assert.Equal (3, count ("unlocked_level_"));
		Assert.Equal (27, count ("locked_level_"));
		Assert.True (shown ("locked_level_4"));
		tap ("main_menu mission_btn_pressed 2");
		Assert.Equal (0, count ("unlocked_level_"));
		tap ("main_menu back_of_mission_pressed");
		Assert.True (shown ("main_menu_panel"));
		Assert.False (shown ("level_selection_panel"));
	}

	[Fact]
	public void a_level_tap_loads_level_mission_times_30_plus_n () {
		scenes.start ("main_menu");
		tap ("main_menu play_btn_presssed");
		tap ("main_menu mission_btn_pressed 1");
		// Level 5 of mission 1 gives 1 × 30 + 5 = 35, stored both in GameManager.level_no and in
		// Last_selected_level. SendMessage passes the int argument directly.
		GameObject.Find ("main_menu").SendMessage ("level_btn_pressed", 5);
		Assert.True (shown ("Loading_panel"));
		Assert.Equal (35, GameManager.level_no);
		Assert.Equal (35, PlayerPrefs.GetInt ("Last_selected_level"));
		// The scene switch to level 1 is checked only after one frame, while the loading panel is
		// already shown before it.
		Engine.frame ();
		Assert.Equal (1, Application.loadedLevel);
		// After coming back from a level, play shows the level selection panel again.
		scenes.start ("main_menu");
		tap ("main_menu play_btn_presssed");
		Assert.True (shown ("level_selection_panel"));
	}

	[Fact]
	public void settings_and_mute_buttons_are_saved_and_swap_sprites () {
		scenes.start ("main_menu");
		tap ("main_menu setting_btn_pressed");
		Assert.True (shown ("setting_menu_panel"));
		tap ("main_menu setting_btn_pressed");
		Assert.False (shown ("setting_menu_panel"));
		// Each music tap flips the Music pref and the button sprite: the first tap gives "yes"
		// with image_2, the second "no" with image_1.
		sprite_switch music = find<sprite_switch> ("music_btn");
		tap ("main_menu music_clicked music_btn");
		Assert.Equal ("yes", PlayerPrefs.GetString ("Music"));
		Assert.Same (music.image_2, find<Image> ("music_btn").sprite);
		tap ("main_menu music_clicked music_btn");
		Assert.Equal ("no", PlayerPrefs.GetString ("Music"));
		Assert.Same (music.image_1, find<Image> ("music_btn").sprite);
		tap ("main_menu sound_clicked sound_btn");
		Assert.Equal ("yes", PlayerPrefs.GetString ("Sound"));
		Assert.Same (find<sprite_switch> ("sound_btn").image_2, find<Image> ("sound_btn").sprite);
		// While Sound is "yes" the settings tap makes no click sound; the next sound tap turns it
		// back on.
		Assert.DoesNotContain ("click_sound plays", output (() => tap ("main_menu setting_btn_pressed")));
		tap ("main_menu sound_clicked sound_btn");
		Assert.Contains ("click_sound plays", output (() => tap ("main_menu setting_btn_pressed")));
	}

	[Fact]
	public void exit_offers_sharing_and_the_rate_answers_are_saved () {
		scenes.start ("main_menu");
		// Answer 2 saves 1 and does not quit, answer 0 saves 0 and asks to quit, answer 1 saves 1
		// and opens the share panel.
		tap ("main_menu yes_or_no 2");
		Assert.Equal (1, PlayerPrefs.GetInt ("yes_no_rate_us"));
		Assert.False (Engine.quit_requested);
		tap ("main_menu yes_or_no 0");
		Assert.Equal (0, PlayerPrefs.GetInt ("yes_no_rate_us"));
		Assert.True (Engine.quit_requested);
		Assert.False (shown ("share_panel"));
		tap ("main_menu yes_or_no 1");
		Assert.Equal (1, PlayerPrefs.GetInt ("yes_no_rate_us"));
		Assert.True (shown ("share_panel"));
		scenes.start ("main_menu");
		// Exit opens the share panel, and rate us opens rate_us_link and records rate_us_pressed
		// as 1.
		tap ("main_menu exit");
		Assert.True (shown ("share_panel"));
		Assert.Contains ("OpenURL " + links.rate_us_link, output (() => tap ("main_menu rate_us_btn_pressed")));
		Assert.Equal (1, PlayerPrefs.GetInt ("rate_us_pressed"));
	}

	[Fact]
	public void a_language_choice_is_saved_and_shown () {
		scenes.start ("main_menu");
		tap ("main_menu language_change");
		Assert.True (shown ("languages_panel"));
		Assert.False (shown ("main_menu_panel"));
		// Language 1 closes the language panel, returns to the menu and sets the play text to
		// "Jouer".
		tap ("main_menu language_selection_panel 1");
		Assert.Equal (1, PlayerPrefs.GetInt ("language_selected"));
		Assert.False (shown ("languages_panel"));
		Assert.True (shown ("main_menu_panel"));
		Assert.Equal ("Jouer", text ("play_text"));
		// Clearing the static language number before the restart shows that the choice comes back
		// from the language_selected pref.
		language_changer.language_number = 0;
		scenes.start ("main_menu");
		Assert.Equal ("Jouer", text ("play_text"));
	}

	[Fact]
	public void the_store_returns_to_the_panel_it_opened_over () {
		PlayerPrefs.SetInt ("first_time", 1);
		scenes.start ("main_menu");
		// Coins add opens the not enough panel without the ad panel, while medic and air strike
		// add opens the store with the ad panel.
		tap ("main_menu coins_add_pressed");
		Assert.True (shown ("not_enough_panel"));
		Assert.False (shown ("adv_panel"));
		tap ("main_menu medi_air_add_pressed");
		Assert.True (shown ("store_panel"));
		Assert.True (shown ("adv_panel"));
		tap ("main_menu play_btn_presssed");
		// Closing the store returns to the panel it was opened over: the main menu here, the level
		// selection below.
		tap ("store_panel close_pressed");
		Assert.False (shown ("store_panel"));
		Assert.True (shown ("main_menu_panel"));
		tap ("main_menu play_btn_presssed");
		tap ("main_menu medi_air_add_pressed");
		Assert.False (shown ("adv_panel"));
		tap ("store_panel close_pressed");
		Assert.False (shown ("store_panel"));
		Assert.True (shown ("level_selection_panel"));
	}

	[Fact]
	public void remove_ads_answers_unpaid_and_ads_still_show () {
		scenes.start ("main_menu");
		// Remove ads reports the purchase as not completed, and show ads only prints that an ad
		// would show.
		Assert.Contains ("not completed", output (() => tap ("main_menu remove_ads")));
		Assert.Contains ("ad would show", output (() => tap ("main_menu show_ads")));
	}

	[Fact]
	public void share_mails_the_store_link () {
		scenes.start ("main_menu");
		// Sharing opens a mailto link whose body is the Google Play link.
		Assert.Contains ("OpenURL mailto:?subject=Sniper&body=https://play.google.com/", output (() => tap ("main_menu share_game")));
	}

	[Fact]
	public void the_store_links_follow_the_platform () {
		// On iPhone the links use itms-apps with the app ids from the links component.
		Application.platform = RuntimePlatform.IPhonePlayer;
		scenes.start ("main_menu");
		links ios = script<links> ();
		Assert.Equal ("itms-apps://itunes.apple.com/app/id" + ios.ios_rate_app, links.rate_us_link);
		Assert.Equal ("itms-apps://itunes.apple.com/app/id" + ios.ios_more_app, links.more_games_link1);
		// On any other player the links point to Google Play.
		Application.platform = RuntimePlatform.LinuxPlayer;
		scenes.start ("main_menu");
		Assert.StartsWith ("https://play.google.com/", links.rate_us_link);
		Assert.StartsWith ("https://play.google.com/", links.more_games_link);
		Assert.StartsWith ("https://play.google.com/", links.more_games_link1);
		scenes.load ("main_menu");
		script<links> ().plate_form = links.game_for.amazon;
		Engine.frame ();
		Assert.StartsWith ("amzn://", links.rate_us_link);
		Assert.StartsWith ("amzn://", links.more_games_link);
	}
}
