// A plain stand-in for the Unity engine: only what the scripts, the example and the tests call, and a frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using static System.FormattableString;

namespace UnityEngine {

	public static class Engine {

		public static List<Action> Scenes = new ();
		public static List<GameObject> Objects = new ();
		internal static double time;
		internal static bool tap, inFrame;
		internal static int pending = -1;
		internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		static List<(MonoBehaviour owner, IEnumerator routine, double due)> routines = new ();
		static HashSet<(Transform, Transform)> touching = new ();

		public static void Run (float seconds) {
			for (int i = 0; i < Math.Round (seconds / Time.deltaTime); i++)
				Frame ();
		}

		public static void Tap () {
			tap = true;
			Frame ();
			tap = false;
		}

		internal static void Print (string line) => Console.WriteLine (Invariant ($"{time:0.00} {line}"));

		static void Call (Component script, string method, params object[] args) => script.GetType ().GetMethod (method, Any)?.Invoke (script, args);

		internal static void Resume (MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext ())
				routines.Add ((owner, routine, time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
		}

		internal static void Load (int level) {
			Objects.Clear ();
			routines.Clear ();
			pending = -1;
			Scenes [level] ();
		}

		static List<MonoBehaviour> Scripts (bool started) => Objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<MonoBehaviour> ()).Where (s => s.started == started).ToList ();

		static void Frame () {
			inFrame = true;
			time += Time.deltaTime;
			foreach (var script in Scripts (false)) {
				script.started = true;
				Call (script, "Start");
			}
			foreach (var script in Scripts (true))
				Call (script, "FixedUpdate");
			// Bodies move only by their velocity, with no gravity, unlike Unity, where a new
			// Rigidbody2D falls with gravity scale 1; the overlap test uses each transform's scale
			// as its box and needs no Collider2D, unlike Unity, which needs colliders for
			// collisions.
			var bodies = Objects.Where (o => o.activeInHierarchy && o.GetComponent<Rigidbody2D> () != null).Select (o => o.transform).ToList ();
			foreach (var body in bodies)
				body.position += body.gameObject.GetComponent<Rigidbody2D> ().velocity * Time.deltaTime;
			var now = new HashSet<(Transform, Transform)> ();
			foreach (var a in bodies)
				foreach (var b in bodies.Skip (bodies.IndexOf (a) + 1))
					if (Math.Abs (a.position.x - b.position.x) * 2 < a.localScale.x + b.localScale.x && Math.Abs (a.position.y - b.position.y) * 2 < a.localScale.y + b.localScale.y
						&& now.Add ((a, b)) && !touching.Contains ((a, b))) {
						Hit (a.gameObject, b.gameObject);
						Hit (b.gameObject, a.gameObject);
					}
			touching = now;
			foreach (var script in Scripts (true))
				Call (script, "Update");
			foreach (var due in routines.Where (r => r.due <= time + 0.001).ToList ()) {
				routines.Remove (due);
				Resume (due.owner, due.routine);
			}
			foreach (var gone in Objects.Where (o => o.destroyed).ToList ()) {
				Objects.Remove (gone);
				Print ("- " + gone.name);
			}
			routines.RemoveAll (r => r.owner.gameObject.destroyed);
			inFrame = false;
			if (pending >= 0)
				Load (pending);
		}

		static void Hit (GameObject self, GameObject other) {
			foreach (var script in self.components.OfType<MonoBehaviour> ().ToList ())
				Call (script, "OnCollisionEnter2D", new Collision2D { gameObject = other });
		}
	}

	public class Object {

		public string name;

		/// <summary>
		/// The rotation argument is ignored in this stub, unlike Unity, which gives the clone that
		/// rotation.
		/// </summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			var clone = new GameObject (original.name) { tag = original.tag };
			var copies = new Dictionary<object, object> { [original] = clone };
			clone.components = original.components.Select (c => copies [c] = c.MemberwiseClone ()).Cast<Component> ().ToList ();
			foreach (var copy in clone.components)
				foreach (var field in copy.GetType ().GetFields (Engine.Any))
					if (field.GetValue (copy) is object value && copies.TryGetValue (value, out var mapped))
						field.SetValue (copy, mapped);
			clone.transform.position = position;
			Engine.Print (Invariant ($"+ {clone.name} ({position.x:0.0}, {position.y:0.0})"));
			return clone;
		}

		public static void Destroy (GameObject gameObject) => gameObject.destroyed = true;
	}

	public class GameObject : Object {

		public string tag;
		internal List<Component> components = new ();
		internal bool destroyed;
		bool active = true;

		// A prefab is kept out of the scene: only its clones act.
		public GameObject (string name, bool prefab = false) {
			this.name = name;
			AddComponent<Transform> ();
			if (!prefab)
				Engine.Objects.Add (this);
		}

		public Transform transform => GetComponent<Transform> ();

		public bool activeInHierarchy => active && transform.parent?.gameObject.activeInHierarchy != false;

		public void SetActive (bool value) {
			if (value != active)
				Engine.Print (name + (value ? " shown" : " hidden"));
			active = value;
		}

		public bool CompareTag (string value) => tag == value;

		public T AddComponent<T> () where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();
	}

	public class Component : Object {

		public GameObject gameObject;

		public Transform transform => gameObject.transform;
	}

	public class Transform : Component {

		public Vector3 position;
		public Vector3 localScale = new Vector3 (1, 1);
		public Transform parent;
	}

	public class MonoBehaviour : Component {

		internal bool started;

		public void StartCoroutine (string methodName) => Engine.Resume (this, (IEnumerator)GetType ().GetMethod (methodName, Engine.Any).Invoke (this, null));
	}

	public class WaitForSeconds {

		public float seconds;

		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public struct Vector3 {

		public float x, y;

		public Vector3 (float x, float y) => (this.x, this.y) = (x, y);

		public static Vector3 left => new Vector3 (-1, 0);
		public static Vector3 right => new Vector3 (1, 0);
		public static Vector3 up => new Vector3 (0, 1);

		public static Vector3 operator * (Vector3 v, float f) => new Vector3 (v.x * f, v.y * f);

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y);
	}

	public struct Quaternion {

		public static Quaternion identity;
	}

	public struct Color {

		public float r, g, b;

		public Color (float r, float g, float b) => (this.r, this.g, this.b) = (r, g, b);
	}

	public class Rigidbody2D : Component {

		public Vector3 velocity;
	}

	public class Collision2D {

		public GameObject gameObject;
	}

	public class Camera : Component {

		public Color backgroundColor;

		public static Camera main => Engine.Objects.FirstOrDefault (o => o.CompareTag ("MainCamera"))?.GetComponent<Camera> ();
	}

	public class SpriteRenderer : Component {

		public Color color;
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {

		public void PlayOneShot (AudioClip clip) => Engine.Print ("sound " + clip.name);
	}

	public static class Random {

		public static int Range (int min, int max) => System.Random.Shared.Next (min, max);

		/// <summary>
		/// The upper bound is never returned here, unlike Unity's float Range, which can return
		/// max.
		/// </summary>
		public static float Range (float min, float max) => min + System.Random.Shared.NextSingle () * (max - min);
	}

	public static class PlayerPrefs {

		/// <summary>
		/// Values live only in memory for the run, unlike Unity, which saves them between sessions.
		/// </summary>
		static Dictionary<string, int> ints = new ();

		public static int GetInt (string key) => ints.GetValueOrDefault (key);

		public static void SetInt (string key, int value) => ints [key] = value;
	}

	public static class Debug {

		public static void Log (object message) => Console.Error.WriteLine (message);
	}

	public static class Time {

		/// <summary>
		/// Every frame lasts a fixed 0.02 seconds here, unlike Unity, where deltaTime is the
		/// measured length of the last frame.
		/// </summary>
		public static float deltaTime => 0.02f;
	}

	public static class Input {

		public static bool GetMouseButtonDown (int button) => button == 0 && Engine.tap;
	}

	public static class Application {

		public static void OpenURL (string url) => Engine.Print ("open " + url);

		// Inside a frame the load waits for the frame's end.
		public static void LoadLevel (int index) {
			Engine.Print ("load level " + index);
			if (Engine.inFrame)
				Engine.pending = index;
			else
				Engine.Load (index);
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Component {

		string value;

		public string text {
			get => value;
			set {
				if (value != this.value)
					Engine.Print (gameObject.name + ": " + value);
				this.value = value;
			}
		}
	}
}
