/*
 * Runs the in-game store, which spends upgrade points on larger magazines and map unlocks.
 * Magazine tiers go from 100 to 400 rounds, and each appears once showUp counts the one before.
 * Map tiers use showUpMaps the same way, and each bought map raises MapScene.LV, while the first
 * also sets BoughtMap for the menu. Exit saves and reloads through Score, and a second column
 * lists the prices of the tiers shown.
 */
using UnityEngine;

public class Upgrades : MonoBehaviour {
	public static int upgrades;
	public static bool sh;
	public GUIStyle button;
	public string path = "C:/Games/War Game/War Game 2/";
	public static bool BoughtMap;
	public static int showUp;
	public static int showUpMaps;
	// Use this for initialization
	void Start () {
		Score.LoadB = true;	
	}

	void OnGUI () {
		if (sh) {
			GUILayout.BeginArea (new Rect (Screen.width / 2 - 100, Screen.height / 2 - 100, 200, 1600));
			GUI.skin.button = button;
			GUILayout.Box ("WAR GAME: Store");
			GUILayout.Box ("Upgrade Points: "+upgrades.ToString());
			// Each button is drawn before its checks, so a shown tier always appears. A click buys
			// only with enough points and a magazine no larger than the tier before.
			if (GUILayout.Button ("Gun Holds 100 Rounds") && upgrades >= 100 && Score.Rounds <= 50) {
				upgrades -= 100;
				Score.Rounds = 100;
				showUp += 1;
			}
			// For example, 600 points at 100 rounds with showUp 1 buy this tier, leaving 100
			// points, 150 rounds and showUp 2.
			if (showUp >= 1 && GUILayout.Button ("Gun Holds 150 Rounds") && upgrades >= 500 && Score.Rounds <= 100) {
				upgrades -= 500;
				Score.Rounds = 150;
				showUp += 1;
			}
			if (showUp >= 2 && GUILayout.Button ("Gun Holds 200 Rounds") && upgrades >= 800 && Score.Rounds <= 150) {
				upgrades -= 800;
				Score.Rounds = 200;
				showUp += 1;
			}
			if (showUp >= 3 && GUILayout.Button ("Gun Holds 250 Rounds") && upgrades >= 1200 && Score.Rounds <= 200) {
				upgrades -= 1200;
				Score.Rounds = 250;
				showUp += 1;
			}
			if (showUp >= 4 && GUILayout.Button ("Gun Holds 300 Rounds") && upgrades >= 1400 && Score.Rounds <= 250) {
				upgrades -= 1400;
				Score.Rounds = 300;
				showUp += 1;
			}
			if (showUp >= 5 && GUILayout.Button ("Gun Holds 350 Rounds") && upgrades >= 1800 && Score.Rounds <= 300) {
				upgrades -= 1800;
				Score.Rounds = 350;
				showUp += 1;
			}
			// The last tier leaves showUp unchanged.
			if (showUp >= 6 && GUILayout.Button ("Gun Holds 400 Rounds") && upgrades >= 2500 && Score.Rounds <= 350) {
				upgrades -= 2500;
				Score.Rounds = 400;

			}
			if(GUILayout.Button ("Map_01") && upgrades >= 50 && !BoughtMap){
				upgrades -= 50;
				BoughtMap = true;
				showUpMaps += 1;
			}
			// Together the >= and <= checks let only showUpMaps 1 buy this map, so each map sells
			// once and in order.
			if(showUpMaps >= 1 && GUILayout.Button("Map_02") && upgrades >= 200 && showUpMaps <= 1){
				upgrades -= 200;
				showUpMaps += 1;
				MapScene.LV += 1;
			}
			if(showUpMaps >= 2 && GUILayout.Button("Map_03") && upgrades >= 500 && showUpMaps <= 2){
				upgrades -= 500;
				showUpMaps += 1;
				MapScene.LV += 1;
			}
			if(showUpMaps >= 3 && GUILayout.Button("Map_04") && upgrades >= 1000 && showUpMaps == 3){
				upgrades -= 1000;
				showUpMaps += 1;
				MapScene.LV += 1;
			}
			if (GUILayout.Button ("Exit")) {
				// Score saves the purchases, then reads them back in the same Update.
				Score.SaveB = true;
				Score.LoadB = true;
				sh = false;
				Application.LoadLevel ("Menu");
			}
			GUILayout.EndArea ();
			GUILayout.BeginArea (new Rect (Screen.width / 2 + 100, Screen.height / 2 - 82, 120, 600));
			GUI.skin.box = button;
			GUILayout.Box ("Points needed:");
			GUILayout.Box ("100");
			if (showUp >= 1) {
				GUILayout.Box ("500");
			}
			if (showUp >= 2) {
				GUILayout.Box ("800");
			}
			if (showUp >= 3) {
				GUILayout.Box ("1200");
			}
			if (showUp >= 4) {
				GUILayout.Box ("1400");
			}
			if (showUp >= 5) {
				GUILayout.Box ("1800");
			}
			if (showUp >= 6) {
				GUILayout.Box ("2500");
			}
			GUILayout.Box ("50");
			if(showUpMaps >= 1){
				GUILayout.Box("200");
			}
			if(showUpMaps >= 2){
				GUILayout.Box("500");
			}
			if(showUpMaps >= 3){
				GUILayout.Box("1000");
			}
			GUILayout.EndArea ();
		}
	}
}
