/*
 * Shows the map picker. Map_01 is always offered, and each further map button appears only once
 * LV, raised by map purchases in Upgrades, reaches its index.
 */
using UnityEngine;

public class MapScene : MonoBehaviour {
	public GUIStyle button;
	public static int LV;

	// Use this for initialization
	void Start () {
		// Flags Score to reload the save, which sets LV.
		Score.LoadB = true;
	}
	void OnGUI () {
		GUI.skin.button = button;
		GUILayout.BeginArea(new Rect(Screen.width/2-100, Screen.height/2-100, 200, 600));
		GUILayout.Box ("WAR GAME: Maps");
		if(GUILayout.Button("Map_01")){
			Application.LoadLevel ("Map1");
		}
		if(LV >= 1 && GUILayout.Button("Map_02")){
			Application.LoadLevel ("Map2");
		}
		if(LV >= 2 && GUILayout.Button("Map_03")){
			Application.LoadLevel ("Map3");
		}
		if(LV >= 3 && GUILayout.Button("Map_04")){
			Application.LoadLevel ("Map4");
		}
		if(GUILayout.Button("Back")){
			Application.LoadLevel ("Menu");
		}
		GUILayout.EndArea ();
	}
}
