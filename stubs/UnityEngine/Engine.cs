// A stand-in for the Unity engine, not the engine: the running scene, the frame, time, input and
// the application, as plainly as the game's scripts and the start need them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// What the engine does between the scripts: it loads scenes and runs frames of 0.02 s.
	/// </summary>
	public static class Engine {
		public const float frameTime = 0.02f;
		/// <summary>Builds the objects of each scene by name; the start fills it.</summary>
		public static Dictionary<string, Func<GameObject[]>> scenes = new ();
		public static List<GameObject> objects = new ();
		/// <summary>The label of the button clicked in the next frame.</summary>
		public static string click;
		/// <summary>The boxes and buttons drawn in the last frame.</summary>
		public static List<string> screen = new ();
		internal static string levelToLoad;
		internal static List<Object> doomed = new ();
		internal static List<Routine> routines = new ();
		static HashSet<(SphereCollider, SphereCollider)> touching = new ();

		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wait;
		}

		public static void Load (string level) {
			Application.loadedLevelName = level;
			levelToLoad = null;
			routines.Clear ();
			touching.Clear ();
			objects = scenes[level] ().ToList ();
		}

		/// <summary>Runs one frame; returns whether it loaded another scene at its end.</summary>
		public static bool Frame () {
			screen.Clear ();
			foreach (var script in Scripts ().Where (s => !s.started)) {
				script.started = true;
				Send (script, "Start");
			}
			Physics ();
			foreach (var script in Scripts ()) {
				Send (script, "Update");
			}
			foreach (var running in routines.ToList ()) {
				running.wait -= Time.deltaTime;
				if (running.wait <= 0) {
					Step (running);
				}
			}
			if (click != null) {
				// As the engine does, a click gets a pass of its own before the frame is drawn.
				Draw ();
				screen.Clear ();
				click = null;
			}
			Draw ();
			Input.keys.Clear ();
			Input.axes.Clear ();
			objects.RemoveAll (doomed.Contains);
			routines.RemoveAll (r => doomed.Contains (r.owner.gameObject));
			doomed.Clear ();
			if (levelToLoad == null) {
				return false;
			}
			Load (levelToLoad);
			return true;
		}

		static void Draw () {
			foreach (var script in Scripts ()) {
				Send (script, "OnGUI");
			}
		}

		static List<MonoBehaviour> Scripts () => objects.SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ();

		/// <summary>Moves rigidbodies, then tells both sides of each pair of spheres that began to overlap.</summary>
		static void Physics () {
			var parts = objects.SelectMany (o => o.components).ToList ();
			foreach (var body in parts.OfType<Rigidbody> ()) {
				body.transform.position += body.velocity * Time.deltaTime;
			}
			var spheres = parts.OfType<SphereCollider> ().ToList ();
			var now = new HashSet<(SphereCollider, SphereCollider)> ();
			for (int i = 0; i < spheres.Count; i++) {
				for (int j = i + 1; j < spheres.Count; j++) {
					var (a, b) = (spheres[i], spheres[j]);
					if ((a.transform.position - b.transform.position).N.Length () >= a.radius + b.radius) {
						continue;
					}
					now.Add ((a, b));
					if (!touching.Contains ((a, b))) {
						a.gameObject.components.OfType<MonoBehaviour> ().ToList ().ForEach (s => Send (s, "OnTriggerEnter", b));
						b.gameObject.components.OfType<MonoBehaviour> ().ToList ().ForEach (s => Send (s, "OnTriggerEnter", a));
					}
				}
			}
			touching = now;
		}

		/// <summary>Calls the script's method of that name, if it has one; what it throws is printed.</summary>
		static void Send (MonoBehaviour script, string message, params object[] args) {
			var method = script.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				method?.Invoke (script, BindingFlags.DoNotWrapExceptions, null, args, null);
			} catch (Exception e) {
				Print (e);
			}
		}

		/// <summary>Runs a coroutine on to its next yield, and ends it when it has no more.</summary>
		internal static void Step (Routine running) {
			try {
				if (running.body.MoveNext ()) {
					running.wait = (running.body.Current as WaitForSeconds)?.seconds ?? 0;
					return;
				}
			} catch (Exception e) {
				Print (e);
			}
			routines.Remove (running);
		}

		static void Print (Exception e) {
			Console.WriteLine (e.GetType ().Name + ": " + e.Message);
		}
	}

	public class WaitForSeconds {
		public float seconds;

		/// <summary>Counts game time, so it stands still while Time.timeScale is 0.</summary>
		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime => Engine.frameTime * timeScale;
	}

	public enum KeyCode { R, Escape }

	/// <summary>Set by the start: buttons held, keys pressed in this frame, mouse axes of this frame.</summary>
	public static class Input {
		public static HashSet<string> buttons = new ();
		public static HashSet<KeyCode> keys = new ();
		public static Dictionary<string, float> axes = new ();

		public static bool GetButton (string buttonName) => buttons.Contains (buttonName);
		public static bool GetKeyDown (KeyCode key) => keys.Contains (key);
		public static float GetAxis (string axisName) => axes.GetValueOrDefault (axisName);
	}

	public static class Screen {
		public static int width => 800;
		public static int height => 600;
	}

	public static class Application {
		public static string loadedLevelName;

		/// <summary>The level replaces the running scene at the end of the frame.</summary>
		public static void LoadLevel (string name) {
			Engine.levelToLoad = name;
		}
		public static void OpenURL (string url) {
			Console.WriteLine ("open URL: " + url);
		}
		public static void Quit () {
			Environment.Exit (0);
		}
	}
}
