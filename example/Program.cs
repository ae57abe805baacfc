// The start: does the engine's part for the game's scripts. It knows the objects of each scene,
// with their inspector values and prefabs, loads Setup, runs the frames that the typed commands
// ask for and prints the screen after each.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {
	/// <summary>The placeholder for the game's sounds: a quarter of a second of silence.</summary>
	static AudioClip blank = AudioClip.Create ("blank", 11025, 1, 44100, false);

	/// <summary>
	/// Scenes must be registered before Engine.Load looks Setup up; Run (1) then carries on through
	/// any scene Setup loads, so the first screen shows that scene.
	/// </summary>
	public static void Main () {
		AddScenes ();
		Engine.Load ("Setup");
		Run (1);
		Show ();
		for (string line; (line = Console.ReadLine ()) != null;) {
			var words = line.Split (' ', 2);
			var rest = words.Length > 1 ? words[1] : "";
			switch (words[0]) {
			case "click":
				Engine.click = rest;
				Run (1);
				break;
			case "key":
				Input.keys.Add (Enum.Parse<KeyCode> (rest));
				Run (1);
				break;
			case "fire":
				// Frame never clears buttons, so Fire1 stays held for all the frames asked for:
				// "fire 3" holds it for three frames.
				Input.buttons.Add ("Fire1");
				Run (int.Parse (rest));
				Input.buttons.Clear ();
				break;
			case "mouse":
				// Axes last one frame; with a sensitivity of 15, "mouse 6" turns the player 90
				// degrees while MouseLook.canMove is set.
				Input.axes["Mouse X"] = Number (rest);
				Run (1);
				break;
			case "move":
				var at = rest.Split (' ').Select (Number).ToArray ();
				GameObject.FindWithTag ("Player").transform.position = new Vector3 (at[0], at[1], at[2]);
				Run (1);
				break;
			case "wait":
				// "wait 0.9" runs 0.9 / 0.02 = 45 frames, whatever Time.timeScale is.
				Run ((int) Math.Round (Number (rest) / Engine.frameTime));
				break;
			default:
				Console.WriteLine ("unknown command: " + line);
				continue;
			}
			Show ();
		}
	}

	/// <summary>Runs the frames, then one more for each scene that got loaded, so it is drawn.</summary>
	static void Run (int frames) {
		// Only the last frame's answer counts; the while loop then runs one frame for each newly
		// loaded scene, so its Start and OnGUI have run before Show.
		bool loaded = false;
		for (int i = 0; i < frames; i++) {
			loaded = Engine.Frame ();
		}
		while (loaded) {
			loaded = Engine.Frame ();
		}
	}

	static void Show () {
		Console.WriteLine ("== " + Application.loadedLevelName);
		Engine.screen.ForEach (Console.WriteLine);
		// Untagged objects such as spawn points and sounds are left out; each line gives a tag and
		// x y z for the tests to parse.
		foreach (var tagged in Engine.objects.Where (o => o.tag != "Untagged")) {
			var p = tagged.transform.position;
			Console.WriteLine (string.Join (" ", tagged.tag, Round (p.x), Round (p.y), Round (p.z)));
		}
		Console.WriteLine ();
	}

	static float Number (string text) => float.Parse (text, CultureInfo.InvariantCulture);
	/// <summary>
	/// Adding 0.0 turns -0 into 0, so a rounded -0.001 prints as 0.
	/// </summary>
	static string Round (float v) => (Math.Round (v, 2) + 0.0).ToString (CultureInfo.InvariantCulture);

	/// <summary>The scenes; the tests load them too.</summary>
	public static void AddScenes () {
		// Each entry is a factory called on every Load, so a reloaded scene gets fresh objects.
		Engine.scenes["Setup"] = () => new[] { new GameObject ("Setup", typeof (Setup)) };
		Engine.scenes["Menu"] = ScreenOf<Menu>;
		Engine.scenes["Update"] = ScreenOf<Upgrades>;
		Engine.scenes["LoadMaps"] = ScreenOf<MapScene>;
		Engine.scenes["MenuScore"] = ScreenOf<MenuScore>;
		Engine.scenes["LevelEnd"] = ScreenOf<TheEndScript>;
		Engine.scenes["DeleteGamePlay"] = () => new[] { new GameObject ("Reset", typeof (ResetGame)) };
		foreach (var level in new[] { "Level1", "Map1", "Map2", "Map3", "Map4" }) {
			Engine.scenes[level] = Level;
		}
	}

	static GameObject[] ScreenOf<T> () => new[] { new GameObject ("Score", typeof (Score)), new GameObject (typeof (T).Name, typeof (T)) };

	static GameObject[] Level () {
		// The bullet, ammo box and enemy stay out of the returned scene, so they never run or
		// print; they serve only as originals for Instantiate.
		var bullet = Tagged ("Bullet", typeof (Rigidbody), typeof (BulletDestroy));
		var ammo = Tagged ("Ammo", typeof (Ammobox));
		var enemy = Tagged ("Enemy", typeof (Enemy));
		// myTransform refers to the enemy's own part, so each clone gets its own; ammo is another
		// object and stays shared by all clones.
		enemy.GetComponent<Enemy> ().myTransform = enemy.transform;
		enemy.GetComponent<Enemy> ().ammo = ammo;
		var player = Tagged ("Player", typeof (Player), typeof (MouseLook), typeof (AudioSource), typeof (GunScript));
		player.GetComponent<AudioSource> ().clip = blank;
		var gun = player.GetComponent<GunScript> ();
		gun.GunShot = Sound ();
		gun.bulletHitGroundShot = Sound ();
		gun.reloadSound = Sound ();
		gun.Speed = 1000;
		gun.bulletPos = player.transform;
		gun.Bullet = bullet.GetComponent<Rigidbody> ();
		var spawn = new GameObject ("Spawn", typeof (Spawn)).GetComponent<Spawn> ();
		spawn.minTime = 1;
		spawn.maxTime = 5;
		spawn.spawning = enemy;
		spawn.spawnPlace01 = Point (0, 20);
		spawn.spawnPlace02 = Point (20, 0);
		spawn.spawnPlace03 = Point (0, -20);
		spawn.spawnPlace04 = Point (-20, 0);
		return new[] { new GameObject ("PauseMenu", typeof (PauseMenu)), new GameObject ("Score", typeof (Score)), player, spawn.gameObject,
			spawn.spawnPlace01, spawn.spawnPlace02, spawn.spawnPlace03, spawn.spawnPlace04 };
	}

	/// <summary>An object with that tag and name, a sphere trigger and the given components.</summary>
	static GameObject Tagged (string tag, params Type[] components) {
		// The radius is 0.5 by default, so two such objects touch when their centres are less than
		// 1 apart.
		return new GameObject (tag, components.Prepend (typeof (SphereCollider)).ToArray ()) { tag = tag };
	}

	static GameObject Sound () {
		var sound = new GameObject ("Sound", typeof (AudioSource), typeof (GunShotScript));
		sound.GetComponent<AudioSource> ().clip = blank;
		return sound;
	}

	static GameObject Point (float x, float z) {
		var point = new GameObject ("Spawn point");
		point.transform.position = new Vector3 (x, 0, z);
		return point;
	}
}
