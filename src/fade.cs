using UnityEngine;
using UnityEngine.UI;

public class fade : MonoBehaviour {

	Image image_com;

	void Awake () {
		image_com = GetComponent<Image> ();
		image_com.color = Color.clear;
	}

	// Goes black at once, then clears over half a second.
	public void fade_in () {
		image_com.color = Color.black;
	}

	void Update () {
		float alpha = image_com.color.a - Time.deltaTime * 2;
		if (alpha < 0) {
			alpha = 0;
		}
		image_com.color = new Color (0, 0, 0, alpha);
	}
}
