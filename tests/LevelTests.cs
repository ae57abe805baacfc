/*
 * Plays the levels and checks the screens and the save: most tests type commands into a separate
 * run of the program through Start and read tagged positions back with At, while two load Level1
 * in this process and step Engine.Frame themselves to count objects.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Start;

public class LevelTests {
	/// <summary>One bullet each way, north, east, south and west, which kills every enemy alive on the four paths.</summary>
	static readonly string[] Sweep = { "fire 1", "mouse 6", "fire 1", "mouse 6", "fire 1", "mouse 6", "fire 1" };

	/// <summary>
	/// With the click prepended, screens[1] is the level's first screen and the screen of the n-th
	/// given command is screens[n + 1].
	/// </summary>
	static string[] Play (Start start, params string[] commands) => start.Run (commands.Prepend ("click Start Game").ToArray ());

	/// <summary>Runs Setup and loads Level1 in this process, in an empty folder, for frames run one by one.</summary>
	static void InLevel1 () {
		Directory.SetCurrentDirectory (Directory.CreateTempSubdirectory ().FullName);
		Program.AddScenes ();
		Engine.Load ("Setup");
		// This frame runs Setup and loads whatever scene it asks for; Load then puts Level1 in its
		// place.
		Engine.Frame ();
		Engine.Load ("Level1");
	}

	[Fact]
	public void EnemiesComeAndBulletsKillThemForPoints () {
		var start = new Start ();
		var screens = Play (start, new[] { "wait 0.9", "wait 1", "wait 2.2", "fire 3" }.Concat (Sweep).Concat (new[] { "wait 0.9", "wait 1.2" }).ToArray ());
		Assert.Empty (At (screens[2], "Enemy"));
		Assert.InRange (At (screens[3], "Enemy").Length, 0, 4);
		var enemies = At (screens[4], "Enemy");
		Assert.InRange (enemies.Length, 4, 25);
		Assert.All (enemies, e => Assert.True (e[0] * e[2] == 0 && Math.Abs (e[0] + e[2]) is > 5 and <= 20));
		Assert.Contains ("Ammo: 47 / 50\n", screens[5]);
		// The test expects bullets that move 0.4 per 0.02 s frame, or 20 units a second, so the
		// three shots sit at 0.8, 0.4 and 0 on the z axis.
		Assert.Equal (new[] { 0.8f, 0.4f, 0 }, At (screens[5], "Bullet").Select (b => b[0] == 0 ? b[2] : -1));
		var boxes = At (screens[^1], "Ammo");
		Assert.True (boxes.Length >= enemies.Length);
		Assert.All (boxes, a => Assert.True (a[0] * a[2] == 0));
		Assert.Equal (new[] { $"Points: {2 * boxes.Length}", $"Upgrade_Points: {boxes.Length}" }, File.ReadAllLines (start.Game)[..2]);
		Assert.Empty (At (screens[^1], "Bullet"));
	}

	[Fact]
	public void SpawningStopsAtTheCapAndGoesOnAfterAKill () {
		InLevel1 ();
		// So far away, no enemy reaches the player, so 1500 frames (30 s) run without ending the
		// level and the count settles at the cap of 25.
		GameObject.FindWithTag ("Player").transform.position = new Vector3 (0, 0, -3000);
		var enemies = () => Engine.objects.Where (o => o.tag == "Enemy").ToList ();
		for (int i = 0; i < 1500; i++) {
			Engine.Frame ();
		}
		Assert.Equal (25, enemies ().Count);
		// A clone of the still bullet, placed on the first enemy, overlaps it, so the next frame's
		// Physics sends OnTriggerEnter to both.
		UnityEngine.Object.Instantiate (GameObject.FindWithTag ("Player").GetComponent<GunScript> ().Bullet, enemies ()[0].transform.position, Quaternion.identity);
		Engine.Frame ();
		Assert.InRange (enemies ().Count, 0, 24);
		for (int i = 0; i < 250; i++) {
			Engine.Frame ();
		}
		Assert.Equal (25, enemies ().Count);
	}

	[Fact]
	public void AnEmptyMagazineFiresNothing () {
		var screens = Play (new Start (), "fire 52", "fire 3");
		Assert.All (screens[2..], s => Assert.Contains ("Ammo: 0 / 50\n", s));
		Assert.All (screens[2..], s => Assert.Equal (50, At (s, "Bullet").Length));
	}

	[Fact]
	public void ReloadNeedsAWholeMagazineAndAmmoBoxesAddToIt () {
		var start = new Start ();
		// Screens 4 and 5 fall about 1.5 and 1.7 s after R, so the reload ends between them and
		// empties the reserve of 50 for 3 spent rounds; with no reserve, R changes nothing.
		var screens = Play (start, "fire 3", "key R", "wait 1.5", "wait 0.2", "fire 3", "key R", "wait 2");
		Assert.Contains ("Ammo: 47 / 50\n", screens[4]);
		Assert.Contains ("Ammo: 50 / 0\n", screens[5]);
		Assert.Contains ("Ammo: 47 / 0\n", screens[8]);
		start.Open ();
		start.Type ("click Start Game");
		start.Type ("wait 4.1");
		Sweep.ToList ().ForEach (c => start.Type (c));
		var box = At (start.Type ("wait 0.9"), "Ammo").MinBy (a => Math.Abs (a[0] + a[2]));
		var screen = start.Type (FormattableString.Invariant ($"move {box[0]} 0 {box[2]}"));
		Assert.DoesNotContain (At (screen, "Ammo"), a => a.SequenceEqual (box));
		var reserve = int.Parse (screen.Split (" / ")[1].Split ('\n')[0]);
		Assert.InRange (reserve, 55, 149);
		start.Type ("key R");
		start.Type ("key R");
		Assert.Contains ($"Ammo: 50 / {reserve - 50}\n", start.Type ("wait 2"));
	}

	[Fact]
	public void TheMouseTurnsThePlayerUnlessPaused () {
		var screens = Play (new Start (), "mouse 6", "fire 1", "wait 0.5", "key Escape", "mouse 6", "key Escape", "fire 1", "wait 0.5");
		// Only bullets on the x axis count: the first mouse 6 turns +z toward +x, and the one sent
		// while paused must not turn the player further; 10 and 20.8 are 25 and 52 steps of 0.4.
		Assert.Equal (new[] { 20.8f, 10 }, At (screens[^1], "Bullet").Select (b => b[2] == 0 ? b[0] : -1));
	}

	[Fact]
	public void AnEnemyOrAFallEndsTheRunAndSaves () {
		var start = new Start ();
		start.Run ();
		var written = File.GetLastWriteTimeUtc (start.Game);
		Assert.StartsWith ("== LevelEnd\n", Play (start, "wait 10")[^1]);
		Assert.True (File.GetLastWriteTimeUtc (start.Game) > written);
		Assert.StartsWith ("== LevelEnd\n", Play (start, "move 0 -7 0")[^1]);
	}

	[Fact]
	public void PauseStopsTimeShootingAndTurning () {
		var screens = Play (new Start (), "wait 4.1", "key Escape", "wait 5", "fire 5", "click Resume Game", "wait 0.1",
			"key Escape", "key Escape", "key Escape", "click Save & Quit", "click Start Game", "wait 4.1");
		string Enemies (string s) => string.Join ("\n", s.Split ('\n').Where (l => l.StartsWith ("Enemy")));
		Assert.Contains ("Pause Menu\n[Resume Game]\n[Save & Quit]\n", screens[3]);
		// While paused, 5 s and 5 frames of Fire1 move no enemy, fire nothing and spend no ammo.
		Assert.Equal (Enemies (screens[3]), Enemies (screens[4]));
		Assert.Equal (Enemies (screens[3]), Enemies (screens[5]));
		Assert.Contains ("Ammo: 50 / 50\n", screens[5]);
		Assert.Empty (At (screens[5], "Bullet"));
		Assert.DoesNotContain ("Pause Menu", screens[6]);
		Assert.NotEqual (Enemies (screens[3]), Enemies (screens[7]));
		Assert.Contains ("Pause Menu", screens[8]);
		Assert.DoesNotContain ("Pause Menu", screens[9]);
		Assert.StartsWith ("== Menu\n", screens[11]);
		// Enemies 4.1 s into the next run show that quitting from the pause did not leave time
		// stopped; Time.timeScale is static, and Engine.Load does not reset it.
		Assert.NotEmpty (At (screens[13], "Enemy"));
	}

	[Fact]
	public void TheEndOfARunTurnsNewPointsIntoUpgradePoints () {
		var start = new Start ();
		start.Save ("Maps Unlocked:3", "Map:True");
		var screens = start.Run (new[] { "click Maps", "click Map_04", "wait 4.1" }.Concat (Sweep)
			.Concat (new[] { "wait 2.1", "move 0 -7 0", "wait 2", "click Exit To Menu" }).ToArray ());
		Assert.StartsWith ("== Map4\n", screens[2]);
		var kills = At (screens[11], "Ammo").Length;
		Assert.True (kills >= 4);
		Assert.StartsWith ("== LevelEnd\nWar Game: 2\nPoints: 0\nUpgrade Points: ", screens[12]);
		// On Map4 each kill is worth 5 upgrade points and 10 in the high score, while Points go
		// back to 0.
		Assert.Contains ($"Upgrade Points: {5 * kills}\n[Exit To Menu]\n", screens[13]);
		Assert.Equal (new[] { "Points: 0", $"Upgrade_Points: {5 * kills}" }, File.ReadAllLines (start.Game)[..2]);
		Assert.Equal ($"HS:{10 * kills}", File.ReadAllLines (start.Game)[^1]);
		Assert.StartsWith ("== Menu\n", screens[14]);
	}

	[Fact]
	public void SoundObjectsGoWhenTheirClipEnds () {
		InLevel1 ();
		int Sounds () => Engine.objects.Count (o => o.GetComponent<GunShotScript> () != null);
		// Ten frames of fire leave two live sound objects; 14 more frames, or 0.28 s, outlast the
		// 0.25 s clip.
		Input.buttons.Add ("Fire1");
		for (int i = 0; i < 10; i++) {
			Engine.Frame ();
		}
		Input.buttons.Clear ();
		Assert.Equal (2, Sounds ());
		for (int i = 0; i < 14; i++) {
			Engine.Frame ();
		}
		Assert.Equal (0, Sounds ());
	}
}
