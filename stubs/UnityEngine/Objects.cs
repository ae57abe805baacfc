// A stand-in for the Unity engine, not the engine: objects, components and the few parts of them
// that the game's scripts call, each doing its work plainly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>
		/// Clones the object (or the object of the component) with all its components into the
		/// running scene; fields of the clone that pointed at the original's own parts point at
		/// the clone's. Returns the clone of what was given.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			var source = original as GameObject ?? ((Component) original).gameObject;
			var copy = new GameObject (source.name) { tag = source.tag };
			var twins = new Dictionary<object, object> { [source] = copy };
			copy.components.Clear ();
			foreach (var part in source.components) {
				var twin = (Component) part.MemberwiseClone ();
				twin.gameObject = copy;
				copy.components.Add (twin);
				twins[part] = twin;
			}
			foreach (var twin in copy.components) {
				foreach (var field in twin.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
					if (field.GetValue (twin) is Object value && twins.TryGetValue (value, out var own)) {
						field.SetValue (twin, own);
					}
				}
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.objects.Add (copy);
			return (Object) twins[original];
		}

		/// <summary>Removes the object at the end of the frame.</summary>
		public static void Destroy (Object obj) {
			Engine.doomed.Add (obj);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal List<Component> components = new ();

		public GameObject (string name, params Type[] components) {
			this.name = name;
			foreach (var type in components.Prepend (typeof (Transform))) {
				var part = (Component) Activator.CreateInstance (type);
				part.gameObject = this;
				this.components.Add (part);
			}
		}
		public Transform transform => (Transform) components[0];
		public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();
		public static GameObject FindWithTag (string tag) => Engine.objects.Find (o => o.tag == tag);
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
	}

	/// <summary>
	/// A script: the engine calls its Start, Update, OnGUI and OnTriggerEnter, and runs its
	/// coroutines.
	/// </summary>
	public class MonoBehaviour : Component {
		internal bool started;

		/// <summary>Runs the routine up to its first yield at once, then on in later frames.</summary>
		public void StartCoroutine (IEnumerator routine) {
			var running = new Engine.Routine { owner = this, body = routine };
			Engine.routines.Add (running);
			Engine.Step (running);
		}
		/// <summary>Stops only coroutines started by that name; this game starts none by name.</summary>
		public void StopCoroutine (string methodName) {
		}
		public void StopAllCoroutines () {
			Engine.routines.RemoveAll (r => r.owner == this);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;

		public Vector3 forward => rotation * Vector3.forward;
		public void LookAt (Vector3 worldPosition) {
			rotation = Quaternion.LookRotation (worldPosition - position);
		}
		/// <summary>Moves in the object's own space.</summary>
		public void Translate (Vector3 translation) {
			position += rotation * translation;
		}
		public void Rotate (float xAngle, float yAngle, float zAngle) {
			rotation *= Quaternion.Euler (xAngle, yAngle, zAngle);
		}
	}

	/// <summary>Every collider here is a sphere trigger.</summary>
	public class Collider : Component {
	}

	public class SphereCollider : Collider {
		public float radius = 0.5f;
	}

	/// <summary>Moves by its velocity every frame; there is no gravity.</summary>
	public class Rigidbody : Component {
		public Vector3 velocity;
		public float mass = 1;

		/// <summary>A force over one physics step of 0.02 s.</summary>
		public void AddForce (Vector3 force) {
			velocity += force * (Engine.frameTime / mass);
		}
	}

	/// <summary>Plays nothing: the stand-in has no sound.</summary>
	public class AudioSource : Component {
		public AudioClip clip;

		public void Play () {
		}
	}

	public class AudioClip : Object {
		public float length { get; private set; }

		/// <summary>A clip of silence as long as its samples last.</summary>
		public static AudioClip Create (string name, int lengthSamples, int channels, int frequency, bool stream) {
			return new AudioClip { name = name, length = (float) lengthSamples / frequency };
		}
	}
}
