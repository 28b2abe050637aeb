/*
 * Shoot tells the HUD object a bullet was fired; Zoom toggles the player's zoom slider, where any
 * nonzero value counts as zoomed in.
 */
using UnityEngine;
using UnityEngine.UI;

public class GunHanddle : MonoBehaviour {

	public void Shoot () {
		GameObject.FindGameObjectWithTag ("ingamegui").SendMessage ("bullet_fired");
	}

	// Zooms in from 0 to 1 and back out.
	public void Zoom () {
		Slider zoom_slider = GetComponent<FPSInputController> ().zoom_slider;
		if (zoom_slider.value == 0) {
			zoom_slider.value = 1;
		} else {
			zoom_slider.value = 0;
		}
	}
}
