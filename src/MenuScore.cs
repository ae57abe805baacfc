/*
 * Shows the best score, read from the save after Start raises Score's load flag, with a button
 * back to the menu.
 */
using UnityEngine;

public class MenuScore : MonoBehaviour {
	public GUIStyle guiStyle;
	// Use this for initialization
	void Start () {
		Score.LoadB = true;
	}
	void OnGUI () {
		GUILayout.BeginArea (new Rect (Screen.width / 2 - 100, Screen.height / 2 - 100, 200, 600));
		GUI.skin.box = guiStyle;
		GUILayout.Box ("WAR GAME: 2");
		GUILayout.Box ("Best Score: "+Score.highScore.ToString());
		if (GUILayout.Button("Go Back")){
			Application.LoadLevel("Menu");
		}
		GUILayout.EndArea();
	}
}
