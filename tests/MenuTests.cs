/*
 * Checks the menu scenes through separate runs of the program: which scene each button opens, the
 * exact text of each screen, what Setup and the store write to the save files and how the save's
 * keys come back. Every test begins with a new Start and so with an empty folder.
 */
using System.IO;
using System.Linq;
using Xunit;

public class MenuTests {
	[Fact]
	public void SetupRunsOnceThenStartsAtTheMenu () {
		var start = new Start ();
		// Single shows that with no commands the run gives just the first screen; a second run
		// leaves an existing SetUpGame.txt as it is, and Rounds stays 50, not 70.
		Assert.Equal ("== Menu\nWAR GAME: 2\n[Start Game]\n[Upgrades]\n[High Score]\n[Online Help]\n[Reset Game]\n[Exit]\n", start.Run ().Single ());
		Assert.Equal (new[] { "Setup: 50", "look: 1" }, File.ReadAllLines (start.Saves + "SetUpGame.txt"));
		Assert.Contains ("Rounds: 50", File.ReadAllLines (start.Game));
		File.WriteAllText (start.Saves + "SetUpGame.txt", "Setup: 70\n");
		Assert.StartsWith ("== Menu\n", start.Run ().Single ());
		Assert.Equal ("Setup: 70\n", File.ReadAllText (start.Saves + "SetUpGame.txt"));
		Assert.Contains ("Rounds: 50", File.ReadAllLines (start.Game));
	}

	[Fact]
	public void MenuButtonsOpenTheirScenes () {
		// Select is lazy and TakeWhile stops at the first null, so once Exit on the menu ends the
		// program, the last click is never typed.
		var screens = new Start ().Run ("click Upgrades", "click Exit", "click High Score", "click Go Back", "click Online Help",
			"click Reset Game", "click No", "click Start Game", "key Escape", "click Save & Quit", "click Exit", "click Start Game");
		var levels = new[] { "Menu", "Update", "Menu", "MenuScore", "Menu", "Menu", "DeleteGamePlay", "Menu", "Level1", "Level1", "Menu" };
		Assert.Equal (levels, screens.Select (s => s.Split ("== ")[1].Split ('\n')[0]));
		// Online Help opens an empty URL, and that printed line comes before the header, so the
		// split on "== " above still finds the scene.
		Assert.StartsWith ("open URL: \n== Menu\n", screens[5]);
		Assert.DoesNotContain (screens, s => s.Contains ("[Maps]"));
	}

	[Fact]
	public void SavesReadEveryKeyBackAndKeepTheHigherScore () {
		var start = new Start ();
		start.Save ("Points: 30", "Upgrade_Points: 7", "Rounds: 150", "RoundLV: 2", "Maps Unlocked:1", "Map:True", "Map SH:2", "HS:20");
		start.Run ("click Upgrades", "click Exit");
		// Points of 30 beat the saved best of 20, so they become HS:30 and Points go back to 0,
		// while every other line comes back unchanged.
		var saved = new[] { "Points: 0", "Upgrade_Points: 7", "Rounds: 150", "RoundLV: 2", "Maps Unlocked:1", "Map:True", "Map SH:2", "HS:30" };
		Assert.Equal (saved, File.ReadAllLines (start.Game));
	}

	[Fact]
	public void StoreSellsMagazinesAndMapsInOrder () {
		var start = new Start ();
		start.Save ("Upgrade_Points: 550");
		var screens = start.Run ("click Upgrades", "click Gun Holds 100 Rounds", "click Gun Holds 150 Rounds", "click Map_01", "click Map_01",
			"click Map_02", "click Map_02", "click Exit", "click Start Game");
		// The 100-round tier cost 100; screens 3 and 5 show the 150 tier at 500 refused and a
		// second Map_01 costing nothing.
		Assert.Contains ("Upgrade Points: 450\n[Gun Holds 100 Rounds]\n[Gun Holds 150 Rounds]\n[Map_01]\n[Exit]\nPoints needed:\n100\n500\n50\n", screens[2]);
		Assert.Contains ("Upgrade Points: 450\n", screens[3]);
		Assert.Contains ("Upgrade Points: 400\n", screens[4]);
		Assert.Contains ("Upgrade Points: 400\n", screens[5]);
		// Map_02 costs 200 and brings Map_03 into the list at 500.
		Assert.Contains ("Upgrade Points: 200\n[Gun Holds 100 Rounds]\n[Gun Holds 150 Rounds]\n[Map_01]\n[Map_02]\n[Map_03]\n", screens[6]);
		Assert.Contains ("\n500\n50\n200\n500\n", screens[6]);
		Assert.Contains ("Upgrade Points: 200\n", screens[7]);
		Assert.Contains ("[Maps]", screens[8]);
		Assert.Contains ("Ammo: 100 / 100", screens[9]);
	}

	[Fact]
	public void StoreTakesOnlyTheNextTierAndEachMapOnce () {
		var start = new Start ();
		start.Save ("Upgrade_Points: 5000", "Rounds: 150", "RoundLV: 2", "Maps Unlocked:2", "Map:True", "Map SH:3");
		var screens = start.Run ("click Upgrades", "click Gun Holds 100 Rounds", "click Gun Holds 150 Rounds", "click Map_01", "click Map_02",
			"click Map_03", "click Gun Holds 200 Rounds", "click Map_04", "click Map_04", "click Exit");
		Assert.All (screens[1..7], s => Assert.Contains ("Upgrade Points: 5000\n", s));
		Assert.Contains ("Upgrade Points: 4200\n[Gun Holds 100 Rounds]\n[Gun Holds 150 Rounds]\n[Gun Holds 200 Rounds]\n[Gun Holds 250 Rounds]\n", screens[7]);
		Assert.Contains ("\n800\n1200\n50\n", screens[7]);
		// The 200 tier costs 800 and Map_04 costs 1000, bought once though clicked twice; Rounds
		// goes to 200, and RoundLV, Maps Unlocked and Map SH each rise by 1.
		Assert.Contains ("Upgrade Points: 3200\n", screens[9]);
		var saved = new[] { "Points: 0", "Upgrade_Points: 3200", "Rounds: 200", "RoundLV: 3", "Maps Unlocked:3", "Map:True", "Map SH:4", "HS:0" };
		Assert.Equal (saved, File.ReadAllLines (start.Game));
	}

	[Fact]
	public void MapSelectShowsTheBoughtMaps () {
		var start = new Start ();
		start.Save ("Maps Unlocked:1", "Map:True");
		var screens = start.Run ("click Maps", "click Back", "click Maps", "click Map_02");
		Assert.Equal ("== LoadMaps\nWAR GAME: Maps\n[Map_01]\n[Map_02]\n[Back]\n", screens[1]);
		Assert.StartsWith ("== Menu\n", screens[2]);
		Assert.StartsWith ("== Map2\n", screens[4]);
	}

	[Fact]
	public void HighScoreShowsTheSavedBest () {
		var start = new Start ();
		start.Save ("HS:42");
		var screens = start.Run ("click High Score", "click Go Back");
		Assert.Equal ("== MenuScore\nWAR GAME: 2\nBest Score: 42\n[Go Back]\n", screens[1]);
		Assert.StartsWith ("== Menu\n", screens[2]);
	}

	[Fact]
	public void ResetDeletesTheSavesAndQuits () {
		var start = new Start ();
		var screens = start.Run ("click Reset Game", "click No", "click Reset Game", "click Yes", "click Start Game");
		// Yes ends the program, so Start Game gets no screen and only four screens come back; the
		// next run's Setup writes SetUpGame.txt again.
		Assert.Equal (new[] { "== Menu", "== DeleteGamePlay", "== Menu", "== DeleteGamePlay" }, screens.Select (s => s.Split ('\n')[0]));
		Assert.False (Directory.Exists (start.Saves));
		start.Run ();
		Assert.True (File.Exists (start.Saves + "SetUpGame.txt"));
	}
}
