using UnityEngine;
using System.IO;

public class Setup : MonoBehaviour {
	public string path = "C:/Games/War Game/War Game 2/";
	// Use this for initialization
	void Start () {
		if(File.Exists(path+"SetUpGame.txt")){
			Skip ();
		} 
		if(!File.Exists(path+"SetUpGame.txt")){
			New();
		}
	}
	void Skip () {
		Application.LoadLevel("Menu");
	}
	void New () {
		//Setting Up the new game and saving it to the game folder
		Directory.CreateDirectory (path);
		StreamWriter writer = File.CreateText (path+"SetUpGame.txt");
		// Sets the default magazine size of 50 rounds.
		writer.WriteLine ("Setup" + ": " + "50");
		writer.WriteLine ("look" + ": " + "1");
		writer.Close ();
		//now the program sets the setUp of the game
		StreamReader theReader = File.OpenText (path+ "SetUpGame.txt");
		string line = theReader.ReadLine ();
		while(line != null){
			var entries = line.Split(':');
			if(entries[0] == "Setup"){
				// int.Parse accepts the leading space that remains after splitting on ':'.
				Score.Rounds = int.Parse (entries[1]);
			}		
			line = theReader.ReadLine ();
		}
		theReader.Close ();
		Score.SaveB = true;
		Score.LoadB = true;
		//load menu
		Application.LoadLevel("Menu");

	}
}
