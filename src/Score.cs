/*
 * Keeps the score, high score and magazine size as statics and moves them to and from a text save
 * file. Other scripts raise SaveB or LoadB, and the next Score Update writes or reads the file and
 * clears the flag. It also turns newPoints into upgrade points and shows an end-of-run summary
 * while ShowGUI is set.
 */
using UnityEngine;
using System.IO;

public class Score : MonoBehaviour {
	public static int loadedScore;
	public static int points;
	public GUIStyle Button;
	public string path = "C:/Games/War Game/War Game 2/";
	public static bool SaveB;
	public static bool LoadB;
	public static int newPoints;

	public static int highScore;
	public static int Rounds;
	public static bool ShowGUI;
	
	// Use this for initialization
	void Start () {
		Run ();
	}
	void Run () {
		// Folds the last run into the high score and clears points. For example, points 30 over
		// highScore 20 give highScore 30 and points 0, while equal values are left as they are.
		if (points > highScore) {
			highScore = points;
			points = 0;
		} else if (points < highScore) {
			points = 0;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Saving runs before Load, so a frame with both flags writes the current values and reads
		// them straight back.
		if(SaveB) {
			Saving ();
		}
		if(LoadB) {
			Load ();
		}
		// Converts one pair per frame. For example, newPoints 6 gives three upgrade points over
		// three frames and a save when it reaches 0, while an odd leftover of 1 stays.
		if (newPoints >= 2) {
			newPoints -= 2;
			Upgrades.upgrades += 1;
			if (newPoints == 0){
				SaveB = true;
			}
		}
	}
	void Saving () {
		if(!Directory.Exists (path)) {
			Directory.CreateDirectory (path);
		}
		StreamWriter writer = File.CreateText (path+"Game Save.txt");
		writer.WriteLine ("Points"+ ": "+ points.ToString());
		writer.WriteLine ("Upgrade_Points"+ ": "+ Upgrades.upgrades.ToString());
		writer.WriteLine ("Rounds"+ ": "+ Rounds.ToString());
		writer.WriteLine ("RoundLV"+ ": "+ Upgrades.showUp.ToString());
		writer.WriteLine ("Maps Unlocked" + ":" + MapScene.LV.ToString());
		writer.WriteLine("Map" + ":"+Upgrades.BoughtMap.ToString());
		writer.WriteLine("Map SH" + ":" + Upgrades.showUpMaps.ToString());
		writer.WriteLine ("HS" + ":" + highScore.ToString());
		writer.Close ();
		SaveB = false;
	}
	void Load () {
		StreamReader theReader = File.OpenText (path+ "Game Save.txt");
		string line = theReader.ReadLine ();
		while(line != null){
			// Keys are matched by the text before ':', and int.Parse accepts the leading space
			// left by the "Key: value" lines.
			var entries = line.Split(':');
			if (entries[0]=="Rounds"){
				Rounds = int.Parse (entries[1]);
			}
			if (entries[0]=="RoundLV"){
				Upgrades.showUp = int.Parse (entries[1]);
			}
			if (entries[0]=="Points"){
				points = int.Parse (entries[1]);
			}
			if (entries[0]=="Upgrade_Points"){
				Upgrades.upgrades = int.Parse (entries[1]);
			}
			if (entries[0]=="Maps Unlocked"){
				MapScene.LV = int.Parse (entries[1]);
			}
			if (entries[0]=="Map"){
				Upgrades.BoughtMap = bool.Parse(entries[1]);
			}	
			if (entries[0]=="Map SH"){
				Upgrades.showUpMaps = int.Parse (entries[1]);
			}
			if (entries[0]=="HS"){
				highScore = int.Parse (entries[1]);
			}
			line = theReader.ReadLine ();
		}
		theReader.Close ();
		// The flag is cleared only after a full read, so a missing file leaves it set.
		LoadB = false;
	}
	void OnGUI () {
		if (ShowGUI){
			GUI.skin.button = Button;
			GUI.skin.box = Button;
			GUILayout.BeginArea(new Rect(Screen.width/2-100, Screen.height/2-100, 200, 600));
			GUILayout.Box ("War Game: 2");
			GUILayout.Box ("Points: "+points.ToString());
			GUILayout.Box ("Upgrade Points: "+Upgrades.upgrades.ToString());
			if(GUILayout.Button ("Exit To Menu")){
				ShowGUI = false;
				Application.LoadLevel ("Menu");
			}
			GUILayout.EndArea ();
		}
	}
}
