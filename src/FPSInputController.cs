/*
 * Routes touch-button presses to the gun component and advances tutorial steps stored in
 * PlayerPrefs under "tut". While the GUI mode is 0, each frame sends "fade_in" once whenever the
 * zoom slider crosses 0.05 in either direction.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(FPSController))]
public class FPSInputController : MonoBehaviour {
	GunHanddle gunHanddle;

	public float TouchSensMult = 0.05f;
	public Slider zoom_slider;
	InGameGUI gui_script;
	store store_script;
	float native_width = 1280;
	float native_height = 800;
	bool called = false;
	float rx, ry;

	void Start() {
		Screen.lockCursor = false;
		gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI> ();
		store_script = GameObject.FindGameObjectWithTag ("ingamegui").GetComponent<store> ();
		// Ratios to a 1280x800 layout; a 1920-wide screen gives rx = 1.5.
		rx = Screen.width / native_width;
		ry = Screen.height / native_height;
	}

	/// <summary>
	/// Awake runs before Start, so gunHanddle is set before input arrives.
	/// </summary>
	void Awake() {
		gunHanddle = GetComponent<GunHanddle>();
	}

	void Update() {
		if (gui_script.Mode != 0) {
			return;
		}
		// called tracks which side of 0.05 last fired, so repeated frames don't resend.
		if (zoom_slider.value >= 0.05f && called == false) {
			GameObject.FindGameObjectWithTag ("fade").SendMessage ("fade_in");
			called = true;
		} else if (zoom_slider.value < 0.05f && called == true) {
			GameObject.FindGameObjectWithTag ("fade").SendMessage ("fade_in");
			called = false;
		}
	}

	public void shoot_pressed()
	{
		gunHanddle.Shoot ();
		// Tutorial step 4 completes on shooting; step 2 advances on zooming.
		if (PlayerPrefs.GetInt ("tut") == 4) {
			GameObject.FindGameObjectWithTag ("tutorial").SendMessage ("complete_tut");
		}
	}
	public void zoom_pressed()
	{
		if (PlayerPrefs.GetInt ("tut") == 2) {
			GameObject.FindGameObjectWithTag ("tutorial").SendMessage ("shoot_tut");
		}
		gunHanddle.Zoom ();
	}
}
