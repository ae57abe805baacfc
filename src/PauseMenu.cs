/*
 * Escape toggles a static pause flag. While paused, time is frozen and shooting and mouse look are
 * off; every unpaused frame turns all three back on.
 */
using UnityEngine;

public class PauseMenu : MonoBehaviour {
	public static bool paused;
	public GUIStyle gui;
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			if (paused) {
			
				paused = false;
			} else if (!paused) {
				paused = true;
			}
		}
		if (paused) {
			GunScript.canShoot = false;
			Time.timeScale = 0;
			MouseLook.canMove = false;
		} else if (!paused) {
			GunScript.canShoot = true;
			Time.timeScale = 1;
			MouseLook.canMove = true;
		}
	}
	void OnGUI () {
		if (paused ){
			GUI.skin.button = gui;
			GUILayout.BeginArea(new Rect(Screen.width/2-100, Screen.height/2-100, 200, 400));
			GUILayout.Box ("Pause Menu");
			if (GUILayout.Button("Resume Game")){
				paused = false;
			}
			if (GUILayout.Button("Save & Quit")){
				paused = false;
				// Time scale carries over to the next scene, so it is restored before leaving.
				Time.timeScale = 1;
				Application.LoadLevel("Menu");
			}
			GUILayout.EndArea();
		}
	}

}
