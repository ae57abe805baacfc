using System.IO;
using Xunit;

public class MenuTests {
	[Fact]
	public void FirstStartWritesTheSavesAndShowsTheMenu () {
		var start = new Start ();
		var screen = start.Run ();
		Assert.Equal ("== Menu\nWAR GAME: 2\n[Start Game]\n[Upgrades]\n[High Score]\n[Online Help]\n[Reset Game]\n[Exit]\n", screen);
		Assert.Contains ("Setup: 50", File.ReadAllLines (start.Saves + "SetUpGame.txt"));
		Assert.Contains ("Rounds: 50", File.ReadAllLines (start.Saves + "Game Save.txt"));
	}
}
