/*
 * On Yes, deletes both save files and their folder, then quits, so Setup builds a fresh game at
 * next launch.
 */
using UnityEngine;
using System.IO;

public class ResetGame : MonoBehaviour {
	public GUIStyle button;
	public string path = "C:/Games/War Game/War Game 2/";

	void OnGUI (){
		GUI.skin.button = button;
		GUILayout.BeginArea(new Rect(Screen.width/2-100, Screen.height/2-100, 400, 600));
		GUILayout.Box ("Delete Game Save Of :WAR GAME: 2??");
		if(GUILayout.Button("Yes")){
			Delete ();
		}
		if(GUILayout.Button("No")){
			Application.LoadLevel("Menu");
		}
		GUILayout.EndArea ();
	}
	void Delete () {
		File.Delete (path+"Game Save.txt");
		File.Delete (path+"SetUpGame.txt");
		// Directory.Delete without recursion fails if the folder still holds other files.
		Directory.Delete (path);
		Application.Quit ();
	}
}
