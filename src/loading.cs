/*
 * Requests a scene load by name, or a reload of the current scene.
 */
using UnityEngine;

public class loading : MonoBehaviour {

	public void start_loading (string scene) {
		Application.LoadLevel (scene);
	}

	public void start_loading_loaded () {
		Application.LoadLevel (Application.loadedLevel);
	}
}
