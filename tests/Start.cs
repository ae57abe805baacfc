using System.Diagnostics;
using System.IO;
using System.Linq;

/// <summary>Runs the start as a program of its own in an empty folder, with typed commands.</summary>
public class Start {
	public readonly string folder = Directory.CreateTempSubdirectory ().FullName;
	/// <summary>Where the scripts' path field puts the saves under the working folder.</summary>
	public string Saves => Path.Combine (folder, "C:/Games/War Game/War Game 2/");
	public string Game => Saves + "Game Save.txt";

	/// <summary>Returns the screens printed, each from its "== level" line on.</summary>
	public string[] Run (params string[] commands) {
		var start = new ProcessStartInfo ("dotnet", typeof (Program).Assembly.Location) {
			WorkingDirectory = folder, RedirectStandardInput = true, RedirectStandardOutput = true };
		using var run = Process.Start (start);
		run.StandardInput.Write (string.Join ("\n", commands));
		run.StandardInput.Close ();
		var screens = run.StandardOutput.ReadToEnd ();
		run.WaitForExit ();
		return screens.Split ("== ").Skip (1).ToArray ();
	}

	/// <summary>After a first start, puts these lines into the save in place of those with their keys.</summary>
	public void Save (params string[] lines) {
		Run ();
		var saved = File.ReadAllLines (Game).Select (old => lines.FirstOrDefault (l => l.Split (':')[0] == old.Split (':')[0]) ?? old);
		File.WriteAllLines (Game, saved);
	}
}
