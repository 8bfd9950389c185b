// A plain stand-in for the Unity engine (UnityEngine and UnityEngine.UI), not the engine itself: it
// holds only the members that the game's scripts in src/ call, and Host, through which the start and
// the tests do the engine's part (scenes, prefabs, frames and clicks). It has no renderer, sound or
// animation device; the screen is measured in world units.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		string _name;
		public virtual string name {
			get { return _name; }
			set { _name = value; }
		}

		// Copies a GameObject with its components and their field values into the scene, then wakes it.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject (source.name + "(Clone)");
			copy.transform.position = position;
			foreach (Component c in source.components)
				if (!(c is Transform))
					copy.Add (c.Copy ());
			Host.Send (copy, "Awake");
			return copy;
		}

		// Takes effect at the frame's end.
		public static void Destroy (Object obj) {
			if (obj is GameObject)
				Host.destroyed.Add ((GameObject)obj);
		}
	}

	public class Component : Object {
		internal bool started;
		internal float born;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Collider2D collider2D { get { return GetComponent<Collider2D> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		internal Component Copy () {
			Component c = (Component)MemberwiseClone ();
			c.started = false;
			return c;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component> ();
		public Transform transform { get; private set; }

		// A new GameObject stands in the loaded scene.
		public GameObject (string name) {
			this.name = name;
			Add (transform = new Transform ());
			Host.scene.Add (this);
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T ();
			if (c is Transform t) {
				components.Remove (transform);
				transform = t;
			}
			Add (c);
			return c;
		}

		internal void Add (Component c) {
			c.gameObject = this;
			c.born = Time.time;
			components.Add (c);
		}

		public T GetComponent<T> () {
			foreach (Component c in components)
				if (c is T)
					return (T)(object)c;
			return default (T);
		}

		public static GameObject Find (string name) {
			return Host.scene.Find (g => g.name == name);
		}
	}

	public class Transform : Component, IEnumerable {
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		Transform parent;
		List<Transform> children = new List<Transform> ();

		public void SetParent (Transform p) {
			if (parent != null)
				parent.children.Remove (this);
			parent = p;
			if (p != null)
				p.children.Add (this);
		}

		public IEnumerator GetEnumerator () {
			return children.ToArray ().GetEnumerator ();
		}
	}

	public class RectTransform : Transform {
		public Vector2 sizeDelta;
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
		public static Vector2 zero { get { return new Vector2 (0, 0); } }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion {
		public static Quaternion identity { get { return new Quaternion (); } }
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b) {
			this.r = r;
			this.g = g;
			this.b = b;
			a = 1;
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public string sortingLayerName = "Default";
	}

	public class SpriteRenderer : Renderer {
	}

	public class Animator : Behaviour {
		public void Play (string stateName) {
		}
	}

	public class AudioClip : Object {
		public float length;
	}

	// Plays from Play() until its clip's length has passed.
	public class AudioSource : Behaviour {
		public AudioClip clip;
		float playedAt = float.NegativeInfinity;
		public bool isPlaying { get { return clip != null && Time.time < playedAt + clip.length; } }

		public void Play () {
			playedAt = Time.time;
		}

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) {
		}
	}

	// Alive until its duration has passed since it was made.
	public class ParticleSystem : Component {
		public float duration = 5;

		public bool IsAlive () {
			return Time.time < born + duration;
		}
	}

	public class Collider2D : Behaviour {
		public Vector2 size = new Vector2 (1, 1);

		internal bool Contains (Vector2 p) {
			return Math.Abs (p.x - transform.position.x) <= size.x / 2 && Math.Abs (p.y - transform.position.y) <= size.y / 2;
		}
	}

	public struct RaycastHit2D {
		public Collider2D collider;
	}

	public static class Physics2D {
		// Only the point test that a zero direction makes.
		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction) {
			List<Collider2D> under = Host.CollidersAt (origin);
			RaycastHit2D hit = new RaycastHit2D ();
			hit.collider = under.Count > 0 ? under[0] : null;
			return hit;
		}
	}

	public class Camera : Behaviour {
		public static Camera main { get { return Host.scene.Find (g => g.GetComponent<Camera> () != null)?.GetComponent<Camera> (); } }

		public Vector3 ScreenToWorldPoint (Vector3 position) {
			return position;
		}
	}

	public class Canvas : Behaviour {
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Random {
		static System.Random random = new System.Random ();

		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public static class Input {
		internal static bool down;
		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown (int button) {
			return button == 0 && down;
		}
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; }

		// The named scene replaces the loaded one at the frame's end.
		public static void LoadLevel (string name) {
			Host.level = name;
		}
	}

	// The engine's part, for the start and the tests.
	public static class Host {
		public static List<GameObject> scene = new List<GameObject> ();
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		internal static List<GameObject> destroyed = new List<GameObject> ();
		internal static string level;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		// An asset outside the scene, which Find does not see.
		public static GameObject Prefab (string name) {
			GameObject g = new GameObject (name);
			scene.Remove (g);
			return g;
		}

		// A left click at a point in the world, for one frame.
		public static void Click (Vector3 point) {
			Input.mousePosition = point;
			Input.down = true;
			Frame ();
			Input.down = false;
		}

		// Start for components that have not started, in the scene's order; OnMouseOver for each
		// collider under the mouse; Update; LateUpdate; then the frame's destroys and scene load.
		public static void Frame (float deltaTime = 1f / 60) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			for (int i = 0; i < scene.Count; i++)
				foreach (Component c in scene[i].components.ToArray ())
					if (c is MonoBehaviour && !c.started) {
						c.started = true;
						Send (c, "Start");
					}
			foreach (Collider2D c in CollidersAt (Input.mousePosition))
				Send (c.gameObject, "OnMouseOver");
			Call ("Update");
			Call ("LateUpdate");
			foreach (GameObject g in destroyed)
				Remove (g);
			destroyed.Clear ();
			if (level != null) {
				scene.Clear ();
				Application.loadedLevelName = level;
				level = null;
				scenes[Application.loadedLevelName] ();
			}
		}

		internal static List<Collider2D> CollidersAt (Vector2 point) {
			List<Collider2D> under = new List<Collider2D> ();
			foreach (GameObject g in scene) {
				Collider2D c = g.GetComponent<Collider2D> ();
				if (c != null && c.Contains (point))
					under.Add (c);
			}
			return under;
		}

		static void Call (string method) {
			for (int i = 0, n = scene.Count; i < n; i++)
				foreach (Component c in scene[i].components.ToArray ())
					if (c.started && ((Behaviour)c).enabled)
						Send (c, method);
		}

		static void Remove (GameObject g) {
			scene.Remove (g);
			g.transform.SetParent (null);
			foreach (Transform child in g.transform)
				Remove (child.gameObject);
		}

		internal static void Send (GameObject g, string method) {
			foreach (Component c in g.components.ToArray ())
				if (c is MonoBehaviour)
					Send (c, method);
		}

		static void Send (Component c, string method) {
			MethodInfo m;
			if (!methods.TryGetValue ((c.GetType (), method), out m))
				methods[(c.GetType (), method)] = m = c.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m != null)
				m.Invoke (c, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text;
		public Color color;
	}
}
