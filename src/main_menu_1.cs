/*
 * Runs the main menu scene. Start writes any missing PlayerPrefs defaults, reads the mute and
 * unlock state and picks the first panel to show; the public methods are button handlers that swap
 * panel visibility and send "Click" to the main camera. Choices leave through statics and saved
 * keys: mission_no is read by the level panel, and the global level index goes to
 * GameManager.level_no and "Last_selected_level". Music and sound toggles are saved as "yes"/"no"
 * strings and mirrored into GameManager1.
 */
using UnityEngine;

public class main_menu_1 : MonoBehaviour {

	private bool isMusicMute;
	private bool isSoundMute;

	public GameObject level_selection_panel;
	public GameObject setting_menu_panel;
	public GameObject main_menu_panel;
	public GameObject mission_selection_panel;
	public GameObject Weapon_Selection;
	public GameObject rate_us_panel;
	public GameObject adv_panel;
	public GameObject languages_panel;
	public GameObject share_panel;
	public GameObject not_enough_panel;
	public GameObject store_panel;
	public GameObject close_btn;
	public GameObject want_to_rate;
	public GameObject Loading_panel;

	/// <summary>
	/// Mission picked on the mission panel; it is static so level_selection_locking and
	/// level_btn_pressed can read it without a reference to this menu.
	/// </summary>
	public static int mission_no = 0;



	public GameObject[] settings_music_btn;
	public GameObject[] settings_sound_btn;

	int level_no;
	Color default_color;
	private int levels_unlocked = 1;

	GameObject ads_obj;

	bool once;

	bool first_time;

	bool Setting_on_off;

	public GameObject env_obj;
	void Awake () {

	}


	// Use this for initialization
	void Start () {

		set_player_prefs();
		PlayerPrefs.SetInt ("yes_no_rate_us", 1);
		// A missing "first_time" key marks the first launch: the key is created and the main panel
		// is left as the scene set it; on later launches the main panel is switched on here.
		if (PlayerPrefs.HasKey ("first_time") == false) {
			PlayerPrefs.SetInt ("first_time", 1);
			first_time = true;
		} else {
			main_menu_panel.SetActive (true);
		}

		if (PlayerPrefs.HasKey ("yes_no_rate_us") == false) {
			PlayerPrefs.SetInt ("yes_no_rate_us", -1);
		}

		// A stored "yes" means muted, so each flag is true when that audio option is off.
		if (PlayerPrefs.GetString ("Music") == "yes") {
			isMusicMute = true;
		} else {
			isMusicMute = false;
		}
		if (PlayerPrefs.GetString ("Sound") == "yes") {
			isSoundMute = true;
		} else {
			isSoundMute = false;
		}



		// Seeds the unlock count at 1 so a new player can open the first level.
		if (PlayerPrefs.HasKey ("levels_unlocked") == false) {
			PlayerPrefs.SetInt ("levels_unlocked", 1);
		}
		levels_unlocked = PlayerPrefs.GetInt ("levels_unlocked");


		// A one-shot request from GameManager1: it is cleared here, and the menu opens straight on
		// the store with the main panel and close button hidden.
		if (GameManager1.make_weapon_selection == true) {
			GameManager1.make_weapon_selection = false;
			main_menu_panel.SetActive (false);
			close_btn.SetActive (false);
			store_panel.SetActive (true);
		} 
		else {
			// adv_panel appears only on launches after the first, and only when the store was not
			// requested.
			if (first_time == false) {
				adv_panel.SetActive (true);
			}
		}

		// ads_obj stays null when no object carries the "ads_obj" tag; show_ads then does nothing
		// and remove_ads searches again.
		if (GameObject.FindGameObjectWithTag ("ads_obj") != null) {
			ads_obj = GameObject.FindGameObjectWithTag ("ads_obj");
		}
		if (env_obj != null) {
			env_obj.SetActive (true);
		} else {
			Debug.Log ("main_menu env_obj is missing");
		}
		 // Keeps the screen awake and fixes landscape orientation while the menu runs.
		 Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Screen.orientation = ScreenOrientation.Landscape;
	}

	/**********************************************------------------------------buttons---------------------------------------********************************************/

	//--------------------------------------------------Buttons Starts----------------------------------------------------//
	//---------------------------------------------Buttons Starts-----------Level_Select Panel---------------------------------------//

	//Main Panel-->Play Button
	public void play_btn_presssed(){
		// Opens the mission and level panels together while hiding the main, adv and close
		// objects.
		main_menu_panel.SetActive (false);
		adv_panel.SetActive (false);
		mission_selection_panel.SetActive(true);
		level_selection_panel.SetActive (true);
		Camera.main.SendMessage ("Click");
		close_btn.SetActive (false);
	}

	public void show_pop_up(){
		share_panel.SetActive (true);
	}
	//Main Panel-->Rate Us Panel -->Y Btn
	public void yes_or_no(int answer){
		// An answer of 1 saves it and opens the share popup, 0 saves it and quits, and any other
		// value does nothing.
		if (answer == 1) {
			want_to_rate.SetActive (false);
			PlayerPrefs.SetInt ("yes_no_rate_us", 1);
			show_pop_up ();
		} else if(answer == 0) {
			want_to_rate.SetActive (false);
			PlayerPrefs.SetInt ("yes_no_rate_us", 0);
			Application.Quit ();
		}
	}
	//Main Panel-->Setting Button
	public void setting_btn_pressed(){
		if (read_date.dev_release == true) {
			show_ads ();
		}
		// Each press flips Setting_on_off, so presses alternate between showing and hiding the
		// settings panel, while adv_panel is shown either way.
		if (Setting_on_off == false) {
			Setting_on_off = true;
		} else {
			Setting_on_off = false;
		}
		if (Setting_on_off == true) {
			setting_menu_panel.SetActive (true);
		}
		if (Setting_on_off == false) {
			setting_menu_panel.SetActive (false);
		}
		adv_panel.SetActive (true);
		Camera.main.SendMessage ("Click");
	}

	//Main Panel-->Exit Button
	public void exit(){
		if (read_date.dev_release == true) {
			show_ads ();
		}
		// The checks run in order: an earlier rate press shows the share panel; an unanswered
		// prompt (-1) is shown once per session through once; a yes answer opens the share popup;
		// otherwise the rate prompt appears again.
		if (PlayerPrefs.GetInt ("rate_us_pressed") == 1) {
			share_panel.SetActive (true);
		} else if (once == false && PlayerPrefs.GetInt ("yes_no_rate_us") == -1) {
			want_to_rate.SetActive (true);
			once = true;
		} else if (PlayerPrefs.GetInt ("yes_no_rate_us") == 1) {
			show_pop_up ();
		} else {
			want_to_rate.SetActive (true);
		}

	}
	//Main Panel-->Rate Us Panel Button
	public void rate_us_btn_pressed(){
		// Recording rate_us_pressed makes later exit presses go straight to the share panel.
		Application.OpenURL (links.rate_us_link);
		PlayerPrefs.SetInt ("rate_us_pressed", 1);
		Camera.main.SendMessage ("Click");
	}

	//Main Panel-->More Games Panel
	public void more_game_pressed(){
		Camera.main.SendMessage ("Click");
	}

	/**********************************************------------------------------buttons---------------------------------------********************************************/

	//---------------------------------------------Buttons Starts-----------MIssion Selection Panel---------------------------------------//
	//Level SelectionPanel-->Mission btn Button
	public void mission_btn_pressed(int mission_no_pressed){
		mission_no = mission_no_pressed;
		// Turning the panel off and on again makes the OnEnable of its components run again, so it
		// redraws for the new mission_no.
		level_selection_panel.SetActive (false);
		level_selection_panel.SetActive (true);
		Camera.main.SendMessage ("Click");
	}
	//Level SelectionPanel-->back btns Button
	public void back_of_mission_pressed(){
		close_btn.SetActive (true);
		main_menu_panel.SetActive (true);
		level_selection_panel.SetActive (false);
		adv_panel.SetActive (true);
		mission_selection_panel.SetActive (false);
		Camera.main.SendMessage ("Click");
	}


	/**********************************************------------------------------buttons---------------------------------------********************************************/

	//---------------------------------------------Buttons Starts-----------Level_Select Panel---------------------------------------//
	//Level SelectionPanel-->Level btn Button
	public void level_btn_pressed(int level_no_pressed){
		level_no = level_no_pressed;
		// Turns the in-mission slot into a global index: with 5 levels per mission, slot 3 of
		// mission 2 becomes 3 + 2 * 5 = 13.
		level_no = level_no + (mission_no * mission_sel_locking.levels_in_mission);
		mission_selection_panel.SetActive (false);
		GameManager.level_no = level_no;
		// Saved so that level_selection_locking can read the last chosen level when it is enabled
		// again.
		PlayerPrefs.SetInt ("Last_selected_level", level_no);
		level_selection_panel.SetActive (false);
		if (read_date.dev_release == true) {
			show_ads ();
		}
		Loading_panel.SetActive (true);
		Loading_panel.SendMessage ("start_loading", "1");
		Camera.main.SendMessage ("Click");
	}
	//Level SelectionPanel-->back btns Button
	public void back_of_level_selection_pressed(){
		mission_selection_panel.SetActive (true);
		Camera.main.SendMessage ("Click");
	}

	//------------------------------------------Buttons Starts---------Setting Panel---------------------------------------//
	//Setting Panel-->Music btn
	public void music_clicked(GameObject button_clicked){

		// One press flips the local flag, writes it to PlayerPrefs and sets
		// GameManager1.isMusicMute, keeping all three in step; the button swaps its own sprite
		// through sprite_swap.
		if (isMusicMute == false) {  
			Camera.main.SendMessage ("Click");

			isMusicMute = true;
			PlayerPrefs.SetString ("Music", "yes");
			GameManager1.isMusicMute = true;
		} else { 
			Camera.main.SendMessage ("Click");

			isMusicMute = false;
			PlayerPrefs.SetString ("Music", "no");
			GameManager1.isMusicMute = false;
		}
		button_clicked.SendMessage ("sprite_swap");


	}

	//Setting Panel-->Sound Toggle button

	public void sound_clicked(GameObject sound_btnClicked){
		// Works like music_clicked for sound, saving under "Sound" and asking the button to run
		// sprite_swap2.
		if (isSoundMute == false) {
			Camera.main.SendMessage ("Click");

			isSoundMute = true;
			PlayerPrefs.SetString ("Sound", "yes");
			GameManager1.isSoundMute = true;
		} else {
			Camera.main.SendMessage ("Click");

			isSoundMute = false;
			PlayerPrefs.SetString ("Sound", "no");
			GameManager1.isSoundMute = false;
		}
		sound_btnClicked.SendMessage ("sprite_swap2");

	}

	//------------------------------------------Buttons Starts---------Setting Panel---------------------------------------//
	//Setting Panel-->back btn
	public void back_of_setting_pressed(){
		setting_menu_panel.SetActive (false);
		main_menu_panel.SetActive (true);
		close_btn.SetActive (true);
		Camera.main.SendMessage ("Click");
	}

	//------------------------------------------Buttons Starts---------Coins Panel---------------------------------------//
	//Coins Panel-->coins btn
	public void coins_add_pressed(){
		adv_panel.SetActive (false);
		not_enough_panel.SetActive (true);
	}

	public void show_ads(){
		if(ads_obj != null){
			ads_obj.SendMessage ("start_ad_dev");
		}

	}

	public void open_more_games1(){
	}

	//when language selection
	public void language_selection_panel(int lang_id){
		// The choice is saved for later launches and set on language_changer.language_number for
		// the running session before the main menu returns.
		PlayerPrefs.SetInt ("language_selected", lang_id);
		language_changer.language_number = lang_id;
		languages_panel.SetActive (false);
		main_menu_panel.SetActive (true);
		close_btn.SetActive (true);
		adv_panel.SetActive (true);

	}

	//when language button pressed
	public void language_change(){
		languages_panel.SetActive (true);
		main_menu_panel.SetActive (false);
		close_btn.SetActive (false);
		adv_panel.SetActive (false);
	}

	public void share_game(){
		// Looks up the first active Share in the scene on each call.
		Share share = FindObjectOfType (typeof(Share)) as Share;
		share.share_game ();
	}

	public void share_close_main_menu_pressed() {
		Application.Quit ();
	}

	public void privacy_btn(){
	}

	public void fb_btn(){
	}

	/// <summary>
	/// Each default is written only when its key is absent, so coins, items and flags saved in
	/// earlier sessions are kept.
	/// </summary>
	void set_player_prefs(){
		if (PlayerPrefs.HasKey ("total_coins") == false) {
			PlayerPrefs.SetInt ("total_coins", 5);
		}

		if (PlayerPrefs.HasKey ("air_strike_count") == false) {
			PlayerPrefs.SetInt ("air_strike_count", 2);
		}

		if (PlayerPrefs.HasKey ("medic_pack_count") == false) {
			PlayerPrefs.SetInt ("medic_pack_count", 2);
		}

		if (PlayerPrefs.HasKey ("rate_us_pressed") == false) {
			PlayerPrefs.SetInt ("rate_us_pressed", 0);
		}

		if (PlayerPrefs.HasKey ("tut") == false) {
			PlayerPrefs.SetInt ("tut", 0);
		}


	}

	public void remove_ads(){
		// Looks up the tagged ads object again if Start found none.
		if (ads_obj == null) {
			ads_obj = GameObject.FindGameObjectWithTag ("ads_obj");
		}
		if (ads_obj != null) {
			ads_obj.SendMessage ("buy_remove_ads");
		}
	}

	public void medi_air_add_pressed(){
		// adv_panel stays visible only when the store opens over the main or settings panel.
		if (main_menu_panel.activeInHierarchy == true || setting_menu_panel.activeInHierarchy == true) {
			adv_panel.SetActive (true);
		} else {
			adv_panel.SetActive (false);
		}
		// store_panel is turned on before the "store" lookups, since FindGameObjectWithTag finds
		// only active objects.
		store_panel.SetActive (true);

		// Each active panel sends its own prev_panel_rec message, so the store may receive more
		// than one if several panels are open.
		if (main_menu_panel.activeInHierarchy == true) {
			GameObject.FindGameObjectWithTag ("store").SendMessage ("prev_panel_rec",main_menu_panel);

		}
		if (setting_menu_panel.activeInHierarchy == true) {
			GameObject.FindGameObjectWithTag ("store").SendMessage ("prev_panel_rec",setting_menu_panel);

		}
		if (Weapon_Selection.activeInHierarchy == true) {
			GameObject.FindGameObjectWithTag ("store").SendMessage ("prev_panel_rec",Weapon_Selection);

		}
		if (mission_selection_panel.activeInHierarchy == true) {
			GameObject.FindGameObjectWithTag ("store").SendMessage ("prev_panel_rec",mission_selection_panel);

		}
		if (level_selection_panel.activeInHierarchy == true) {
			GameObject.FindGameObjectWithTag ("store").SendMessage ("prev_panel_rec",level_selection_panel);

		}

	}
}
