/*
 * Runs the in-game interface for one level: pause and resume, the end-of-level success and fail
 * panels, coin rewards, the health bar, item buttons, the level timer, and the prompts to rate,
 * share or watch ads. Start collects scene objects that later calls use, reads the level number
 * from GameManager, and draws the first kill count and health values. Mode tracks the screen
 * state: 0 while playing, 1 while paused, 2 once the game has ended. game_is_ended lets only the
 * first result through. That result drives calculate_scores, which awards coins, stores them, and
 * unlocks levels through PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class InGameGUI : MonoBehaviour {


	public GameObject tutorial_panel, more_game_panal;
	public GameObject zoom_btn, store_panel;
	public GameObject ingame_penel, pause_panel;
	public GameObject next_btn;
	public GameObject level_success_panel, level_fail_panel, rate_us_panel, want_to_rate;
	public GameObject mission_objective_panel;

	public Text air_strike_count, medi_kit_count;
	public Text health_value_count, enemies_killed_count, head_shot_count_text, bullets_text;

	public GameObject share_us_panel;

	public GameObject share_added_coins, doubled_panel;
	public GameObject ingame_panel;
	public Image Health_img;

	public Text double_coins_text, game_end_total_coins;
	public Text game_end_enimies_killed_count;
	public GameObject not_enough_panel;

	/// <summary>
	/// Static, so the value outlives this component. Start resets it to false, and bullet_fired
	/// reads it to decide whether a shot loses the level.
	/// </summary>
	public static bool agent_arrive_or_not;

	private int soldier_killed;
	private int head_shot_count;
	private int humvee_destroyed;
	private int heli_destroyed;
	private int total_coins;
	private int player_health;
	private time_controller time_script;
	private int level_no;
	private int failure_rand;
	private bool once_pressed;
	/// <summary>
	/// Static count of ad requests in this session. show_ads increments it only when an ads object
	/// exists.
	/// </summary>
	public static int ads_counter;
	[HideInInspector]
	public int Mode;
	[HideInInspector]
	public int rocket_remaining;
	public GameObject adv_obj;
	private bool is_game_ended;
	private bool game_status;
	public GameObject rocket_launcher_obj;
	private bool once;
	private int total_air_strikes;
	private int total_shields;
	private int total_medic_packs;
	private store_item_controller store_controller;
	private int shield_value;
	private store store_script;
	private int last_saved_missile_count;
	public int total_level_rockets;
	[HideInInspector]
	public bool should_show_crosshair;
	private int language_number;
	[HideInInspector]
	public bool red_cross_hair;
	private int store_random_help_index;
	/// <summary>
	/// Static, starting at 1, and never reset here. The rate and share prompt method uses its
	/// parity to show the share panel only on every other call.
	/// </summary>
	public static int rate_us_iterator = 1;
	private bool should_show_rate_us;
	private GameManager manager_script;
	public GameObject timer_image;
	private GameObject ads_obj;
	[HideInInspector]
	public bool can_fire;
	public GameObject loading_obj;
	public float time_remain;
	public Text time_remain_text;
	private bool loading;
	public Text level_fail_text;
	private bool once_temp;
	private array_start_pos array_start_pos_script;
	private float native_width = 1280f;
	private float native_height = 800f;
	private string[] failure_string = {
		"Losing health too soon?\nGet a med kit and last longer!", 
		"Out of major firepower?\nVisit the armory to get blasting\n at it again!",
		"Protect yourself from bullets\n with this Kevlar coated armor",
		"Feeling overwhelmed?\nOrder in the airforce to \n eliminate the resistance"
	};



	void Awake ()
	{
		Mode = 0;
		player_health = 100;
		// Keeps the screen on during play.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}


	void Start ()
	{
		store_script = this.gameObject.GetComponent<store> ();
		time_script = FindObjectOfType (typeof(time_controller)) as time_controller;
		level_no = GameManager.level_no;
		// Start needs objects tagged "env" and "store_item_controller" in the scene, because later
		// methods use these references without null checks.
		array_start_pos_script = GameObject.FindGameObjectWithTag ("env").GetComponent<array_start_pos> ();
		total_level_rockets = enemy_spawner.max_rockets;
		store_controller = GameObject.FindGameObjectWithTag ("store_item_controller").GetComponent<store_item_controller> ();

		last_saved_missile_count = PlayerPrefs.GetInt ("saved_missiles", 0);
		manager_script = this.gameObject.GetComponent<GameManager> ();
		can_fire = false;
		if (GameObject.FindGameObjectWithTag ("ads_obj") != null) {
			ads_obj = GameObject.FindGameObjectWithTag ("ads_obj");
		}

		red_cross_hair = false;
		if (!PlayerPrefs.HasKey ("video_watched")) {
			PlayerPrefs.SetInt ("video_watched", 0);
		}

		update_soldier_killed ();

		// Zero damage draws full health: 100 on the bar and in the text.
		health_changes (0);
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		agent_arrive_or_not = false;
		if (!array_start_pos_script.is_prisonor_level) {
			timer_image.SetActive (false);
			time_remain = array_start_pos_script.total_time;
			time_remain_text.enabled = false;
		}
		language_number = PlayerPrefs.GetInt ("language_selected");
		if (!once_pressed && read_date.dev_release) {
		}
	}

	public void update_time_gui ()
	{
		// The timer only runs on prisoner levels and stops updating after the game has ended.
		if (is_game_ended || !array_start_pos_script.is_prisonor_level) {
			return;
		}
		// Minutes and seconds are zero-padded, and the seconds are rounded by the format. For
		// example, 75.4 becomes Floor(1.257) = "01" and 15.4 becomes "15", giving "01:15".
		time_remain_text.text = Mathf.Floor (time_remain / 60).ToString ("00") + ":" + (time_remain % 60).ToString ("00");
		if (time_remain <= 0f) {
			manager_script.game_lost_called ();
		}
		if (time_remain <= 10f) {
			time_remain_text.color = Color.red;
		}
	}

	void Update ()
	{
	}

	public void bullet_fired ()
	{
		// On levels that are neither escape missions nor simple levels, any shot fired before
		// agent_arrive_or_not is set loses the level.
		if (!array_start_pos_script.is_escape_mission) {
			if (array_start_pos_script.is_simple_level) {
			} else {
				
				if (agent_arrive_or_not) {
				} else {
					manager_script.game_lost_called ();
				}
			}
		} else {
		}

	}

	public void update_soldier_killed ()
	{
		// " Enemies killed : "
		enemies_killed_count.text = GameManager.soldier_killed.ToString ();
		//" Head shots : "
		head_shot_count_text.text = GameManager.head_shot_count.ToString ();
		
		game_end_enimies_killed_count.text = enemies_killed_count.text;
	}

	public void paused_btn_pressed ()
	{
		
		ingame_penel.SetActive (false);
		pause_panel.SetActive (true);
		if (adv_obj != null) {
			adv_obj.SetActive (true);
		}
		// A time scale of 0 freezes scaled time. Each path that leaves the pause screen sets it
		// back to 1 before loading a scene or resuming.
		Time.timeScale = 0;
		Mode = 1;
		if (adv_obj != null) {
			adv_obj.SetActive (true);
		}
		show_ads ();
		Camera.main.SendMessage ("play_click_sound");
	}

	public void resume_pressed ()
	{
		Time.timeScale = 1;
		Mode = 0;
		if (adv_obj != null) {
			adv_obj.SetActive (false);
		}
		ingame_penel.SetActive (true);
		pause_panel.SetActive (false);
		Camera.main.SendMessage ("play_click_sound");
	}

	public void restart_btn_pressed ()
	{
		Time.timeScale = 1;
		loading_obj.SetActive (true);
		loading_obj.SendMessage ("start_loading_loaded");
		Camera.main.SendMessage ("play_click_sound");
	}

	public void home_btn_pressed ()
	{
		Time.timeScale = 1;
		loading_obj.SetActive (true);
		loading_obj.SendMessage ("start_loading", "main_menu");

		Camera.main.SendMessage ("play_click_sound");
	}

	public void rate_us_pressed ()
	{
		Application.OpenURL (links.rate_us_link);
		PlayerPrefs.SetInt ("rate_us_pressed", 1);

		Camera.main.SendMessage ("play_click_sound");
	}

	public void next_button_pressed ()
	{
		Time.timeScale = 1;
		// The new number is written to the static GameManager.level_no before the scene loads, so
		// the next Start reads it.
		level_no = level_no + 1;
		GameManager.level_no = level_no;

		loading_obj.SetActive (true);
		loading_obj.SendMessage ("start_loading", "1");
	}

	public void buy_button_pressed ()
	{
		// panel if an unsuccesful attempt
		if (adv_obj != null) {
			adv_obj.SetActive (false);
		}
		if (store_panel != null) {
			store_panel.SetActive (true);
			// The store is told which panel to return to, which here is the fail panel.
			store_panel.SendMessage ("set_prev_panel", level_fail_panel);
		}
		level_fail_panel.SetActive (false);
		Camera.main.SendMessage ("play_click_sound");
	}

	public void air_strike_pressed ()
	{
		// total_air_strikes comes from set_items_gui_values. When the count is zero, the store
		// opens instead and the in-game panel is hidden.
		if (total_air_strikes > 0) {
			store_controller.bombard_enemies ();
			Camera.main.SendMessage ("play_request_air_strike", SendMessageOptions.DontRequireReceiver);
		} else {
			if (store_panel != null) {
				store_panel.SetActive (true);
				store_panel.SendMessage ("set_prev_panel", ingame_penel);
			}
			ingame_penel.SetActive (false);
		}
	}

	public void medi_kit_pressed ()
	{
		if (total_medic_packs > 0) {
			store_controller.use_medic_kit ();
		} else {
			if (store_panel != null) {
				store_panel.SetActive (true);
				store_panel.SendMessage ("set_prev_panel", ingame_penel);
			}
			ingame_penel.SetActive (false);
		}
	}

	// Code for success and fail phase
	public void game_is_ended (bool status)
	{
		// Only the first call counts. Later wins or losses in the same level are ignored, so coins
		// are never awarded twice.
		if (!is_game_ended) {
			is_game_ended = true;
			game_status = status;
			calculate_scores ();
			// Mode changes to 2 one second after the result panels appear, not at once.
			Invoke ("make_game_end_mode", 1f);

			if (adv_obj != null) {
				adv_obj.SetActive (true);
			}
		}
	}

	public void yes_or_no (int answer)
	{
		// A 1 hides only the question and leaves rate_us_panel open. A 0 hides both panels. Any
		// other value changes nothing.
		if (answer == 1) {
			want_to_rate.SetActive (false);
			PlayerPrefs.SetInt ("yes_no_rate_us", 1);
		} else if (answer == 0) {
			want_to_rate.SetActive (false);
			rate_us_panel.SetActive (false);
			PlayerPrefs.SetInt ("yes_no_rate_us", 0);
		}
	}

	public void check_for_rate ()
	{
		if (PlayerPrefs.GetInt ("yes_no_rate_us") == 1) {
			check_is_heyzap_avail ();
		} else {
			show_ads ();

			next_btn.SetActive (true);
		}
	}

	public void make_game_end_mode ()
	{
		Mode = 2;

	}

	public void calculate_scores ()
	{
		soldier_killed = GameManager.soldier_killed;
		head_shot_count = GameManager.head_shot_count;
		humvee_destroyed = GameManager.humvee_destroyed;
		heli_destroyed = GameManager.heli_destroyed;
		// The int overload of Random.Range excludes its upper bound, so each soldier is worth 4 to
		// 7 coins. For example, 10 kills at 5 coins each, 2 humvees, 1 heli and 3 head shots give
		// 50 + 10 + 10 + 15 = 85 coins.
		int coins_per_soldier = Random.Range (4, 8);
		total_coins = soldier_killed * coins_per_soldier + humvee_destroyed * 5 + heli_destroyed * 10;

		total_coins = total_coins + 5 * head_shot_count;
		// let's do the basic calculations first
		// Playing the highest unlocked level or beyond adds 20 + 5 * level_no. Level 3 adds 35.
		if (level_no >= PlayerPrefs.GetInt ("levels_unlocked")) {
			total_coins = total_coins + 20 + 5 * level_no;
		}
		// lets calculate the coins for success game
		if (game_status) {
			// Coins are saved to PlayerPrefs only on a win. On a loss the total is computed but
			// never stored.
			PlayerPrefs.SetInt ("total_coins", PlayerPrefs.GetInt ("total_coins") + total_coins);
			// updating the lavel no
			int levels_unlocked = PlayerPrefs.GetInt ("levels_unlocked");
			if (level_no >= levels_unlocked) {
				// code to give player extra air strike on level complete
				if (levels_unlocked == 9) {
					PlayerPrefs.SetInt ("air_strike_count", PlayerPrefs.GetInt ("air_strike_count") + 3);
				}
				levels_unlocked = levels_unlocked + 1;
				PlayerPrefs.SetInt ("levels_unlocked", levels_unlocked);
			}
			Camera.main.SendMessage ("play_mission_accomplish_sound", SendMessageOptions.DontRequireReceiver);

			ingame_penel.SetActive (false);
			pause_panel.SetActive (false);
			level_success_panel.SetActive (true);
			game_end_total_coins.text = total_coins.ToString ();
		} else {
			show_ads ();

			ingame_penel.SetActive (false);
			pause_panel.SetActive (false);
			level_fail_panel.SetActive (true);
		}
	}

	public void health_changes (int overall_damage)
	{
		// Damage below zero becomes shield. A damage of -20 gives health 120, which becomes shield
		// 20 and health 100. A damage of 130 gives -30, which is clamped to 0.
		player_health = 100 - overall_damage;
		shield_value = 0;
		if (player_health > 100) {
			shield_value = player_health - 100;
			player_health = 100;
		}
		if (player_health < 0) {
			player_health = 0;
		}
		Health_img.fillAmount = player_health / 100f;
		health_value_count.text = player_health.ToString ();
	}

	public void check_for_rockets ()
	{
		// The stored count becomes the smaller of the saved value and rocket_remaining. For
		// example, saved 5 with 3 remaining stores 3, and saved 2 with 3 remaining keeps 2.
		int saved_missile_count = PlayerPrefs.GetInt ("saved_missiles", 0);
		if (rocket_remaining > saved_missile_count) {
			PlayerPrefs.SetInt ("saved_missiles", saved_missile_count);
		} else {
			PlayerPrefs.SetInt ("saved_missiles", rocket_remaining);
		}
	}

	/// <summary>
	/// Caches the item counts that air_strike_pressed and medi_kit_pressed check. Only air strikes
	/// and med kits are shown on screen, while the shield count is stored but not displayed.
	/// </summary>
	public void set_items_gui_values (int air_strike_value, int medic_pack_value, int shield_count_value)
	{
		total_air_strikes = air_strike_value;
		total_medic_packs = medic_pack_value;
		total_shields = shield_count_value;
		air_strike_count.text = total_air_strikes.ToString ();
		medi_kit_count.text = total_medic_packs.ToString ();
	}

	public void start_play ()
	{
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
	}

	public void refresh_values ()
	{
		store_controller.calculate_variable_values ();
	}

	/// <summary>
	/// WaitForSeconds uses scaled time, so while paused with a time scale of 0, can_fire stays
	/// false until play resumes.
	/// </summary>
	public IEnumerator permit_to_fire ()
	{
		yield return new WaitForSeconds (0.3f);
		can_fire = true;
	}

	public void show_ads ()
	{
		if (ads_obj != null) {
			ads_counter++;
			ads_obj.SendMessage ("start_ad");
		}
	}

	public void check_is_heyzap_avail ()
	{
		show_ads ();
		// Called after a win. While rate_us_pressed is unset, the rate panel shows every time.
		// Once it is set, the share panel appears only when the counter is odd, which is every
		// second call, and never again once share_us_propmt is 1.
		rate_us_iterator++;
		if (PlayerPrefs.GetInt ("rate_us_pressed", 0) == 0) {
			should_show_rate_us = true;
			rate_us_panel.SetActive (true);
		} else {
			if (PlayerPrefs.GetInt ("share_us_propmt", 0) == 0 && rate_us_iterator % 2 == 1) {
				should_show_rate_us = false;
				rate_us_panel.SetActive (false);
				share_us_panel.SetActive (true);
			} else {
				rate_us_panel.SetActive (false);
				share_us_panel.SetActive (false);
			}
		}
		next_btn.SetActive (true);
	}

	public void reward_video_add_coins ()
	{
		// Adds the current total_coins to storage a second time and then doubles the shown figure.
		// For example, 85 earned shows as 170 and adds 85 more to the stored balance.
		PlayerPrefs.SetInt ("total_coins", PlayerPrefs.GetInt ("total_coins") + total_coins);
		doubled_panel.SetActive (true);
		total_coins = total_coins + total_coins;
		double_coins_text.text = total_coins.ToString ();
		game_end_total_coins.text = total_coins.ToString ();
	}

	public void share_add_coins ()
	{
		PlayerPrefs.SetInt ("total_coins", PlayerPrefs.GetInt ("total_coins") + 100);
		total_coins = total_coins + 100;
		
		game_end_total_coins.text = total_coins.ToString ();
	}

	public void share_game ()
	{
		// Setting this flag stops the share prompt from appearing again.
		PlayerPrefs.SetInt ("share_us_propmt", 1);
		Share share_script = FindObjectOfType (typeof(Share)) as Share;
		share_script.share_game ();
		share_add_coins ();
		share_us_panel.SetActive (false);
		share_added_coins.SetActive (true);
	}

	public void simple_share ()
	{
		Share share_script = FindObjectOfType (typeof(Share)) as Share;
		share_script.share_game ();
	}

	public void share_close_btn ()
	{
		share_us_panel.SetActive (false);
	}

	public void ok_pressed_doubled ()
	{
		doubled_panel.SetActive (false);
	}

	public void ok_pressed_share_added_coins ()
	{
		share_us_panel.SetActive (false);
		share_added_coins.SetActive (false);
	}

	public void open_more_games ()
	{
		Application.OpenURL (links.more_games_link1);
	}

	public void remove_ads ()
	{
		// Looks up the ads object again in case it was missing when Start ran.
		if (ads_obj == null) {
			ads_obj = GameObject.FindGameObjectWithTag ("ads_obj");
		}
		if (ads_obj != null) {
			ads_obj.SendMessage ("buy_remove_ads");
		}
	}

	public void coins_add_pressed ()
	{
		if (not_enough_panel != null) {
			not_enough_panel.SetActive (true);
		}
	}

	public void open_fb_link ()
	{
	}

	public void mission_objective_ok_pressed ()
	{
		// once_pressed makes the button work only once per scene.
		if (once_pressed) {
			return;
		}
		once_pressed = true;
		Time.timeScale = 1;
		mission_objective_panel.SetActive (false);
		ingame_panel.SetActive (true);
		
		// The tutorial panel opens unless the "tut" preference equals 3.
		if (PlayerPrefs.GetInt ("tut") != 3) {
			tutorial_panel.SetActive (true);
		}
		
	}
}
