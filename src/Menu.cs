/*
 * Shows the main menu, which loads scenes by name from its buttons; the Maps button appears only
 * after Map_01 is bought in the store.
 */
using UnityEngine;

public class Menu : MonoBehaviour {
	public GUIStyle button;
	// Use this for initialization
	void Start () {
		// Flags Score to reload the save so that BoughtMap is current.
		Score.LoadB = true;
	}
	
	// Update is called once per frame
	void Update () {

	}
	void OnGUI () {
		GUI.skin.button = button;
		GUILayout.BeginArea (new Rect (Screen.width / 2 - 100, Screen.height / 2 - 100, 200, 600));
		GUILayout.Box ("WAR GAME: 2");
		if (GUILayout.Button("Start Game")) {

			Application.LoadLevel("Level1");
		}
		if (GUILayout.Button ("Upgrades"))
		{
			// The store draws nothing unless this flag is set before its scene loads.
			Upgrades.sh = true;
			Application.LoadLevel("Update");
		}
		if (Upgrades.BoughtMap && GUILayout.Button ("Maps")){
			Application.LoadLevel ("LoadMaps");
		}
		if (GUILayout.Button("High Score")){
			Application.LoadLevel("MenuScore");
		}
		if (GUILayout.Button("Online Help")){
			Application.OpenURL("");
		}
		if (GUILayout.Button("Reset Game")){
			Application.LoadLevel("DeleteGamePlay");
		}
		if (GUILayout.Button("Exit")) {
			Application.Quit();
		}
		GUILayout.EndArea ();
	}
}
