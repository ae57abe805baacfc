using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

/// <summary>Runs the start as a program of its own in an empty folder, with typed commands.</summary>
public class Start {
	public readonly string folder = Directory.CreateTempSubdirectory ().FullName;
	/// <summary>Where the scripts' path field puts the saves under the working folder.</summary>
	public string Saves => Path.Combine (folder, "C:/Games/War Game/War Game 2/");
	public string Game => Saves + "Game Save.txt";
	Process run;

	/// <summary>Starts the program and returns its first screen.</summary>
	public string Open () {
		run = Process.Start (new ProcessStartInfo ("dotnet", typeof (Program).Assembly.Location) {
			WorkingDirectory = folder, RedirectStandardInput = true, RedirectStandardOutput = true });
		return Read ();
	}

	/// <summary>Types the command and returns what it printed, up to the end of its screen, or null once the program has ended.</summary>
	public string Type (string command) {
		run.StandardInput.WriteLine (command);
		return Read ();
	}

	string Read () {
		var screen = new StringBuilder ();
		for (string line; (line = run.StandardOutput.ReadLine ()) != ""; screen.Append (line + "\n")) {
			if (line == null) {
				return null;
			}
		}
		return screen.ToString ();
	}

	/// <summary>The first screen, then one for each command, until the program ends.</summary>
	public string[] Run (params string[] commands) {
		var screens = commands.Select (Type).Prepend (Open ()).TakeWhile (s => s != null).ToArray ();
		run.StandardInput.Close ();
		run.WaitForExit ();
		return screens;
	}

	/// <summary>After a first start, puts these lines into the save in place of those with their keys.</summary>
	public void Save (params string[] lines) {
		Run ();
		var saved = File.ReadAllLines (Game).Select (old => lines.FirstOrDefault (l => l.Split (':')[0] == old.Split (':')[0]) ?? old);
		File.WriteAllLines (Game, saved);
	}

	/// <summary>The x y z of each object on the screen with that tag.</summary>
	public static float[][] At (string screen, string tag) {
		return screen.Split ('\n').Where (l => l.StartsWith (tag + " "))
			.Select (l => l.Split (' ').Skip (1).Select (v => float.Parse (v, CultureInfo.InvariantCulture)).ToArray ()).ToArray ();
	}
}
