// A plain stand-in for the Unity engine, which these machines lack: only the members that src/
// and the start call. No renderer, editor or physics engine; Engine.Frame runs one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public record struct Vector2(float x, float y) {
		public static Vector2 up => new(0, 1);
		public static Vector2 right => new(1, 0);
		public static Vector2 zero => default;
		public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
		public static Vector2 operator -(Vector2 a) => a * -1;
		public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
	}

	public record struct Vector3(float x, float y, float z) {
		public static Vector3 up => new(0, 1, 0);
		public static Vector3 forward => new(0, 0, 1);
		public static Vector3 zero => default;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator /(Vector3 a, float d) => a * (1 / d);
		public static float Distance(Vector3 a, Vector3 b) {
			var d = a - b;
			return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}
	}

	public record struct Color(float r, float g, float b, float a);

	public class Object {
		// False when null or destroyed.
		public static implicit operator bool(Object o) => o != null && (o as GameObject ?? ((Component)o).gameObject).Is(false);
		// Copies the object and its children; the copy has no parent and runs.
		public static Transform Instantiate(Transform original) => original.gameObject.copy().transform;
		/// <summary>
		/// Here the flag takes effect at once and a component passed in throws on the cast, unlike
		/// Unity, which destroys after the frame and can remove a single component.
		/// </summary>
		public static void Destroy(Object o) { ((GameObject)o).destroyed = true; }
		/// <summary>
		/// Does nothing, and Engine.Reset clears such objects too, unlike Unity, where they survive
		/// loading a scene.
		/// </summary>
		public static void DontDestroyOnLoad(Object o) { }
		// Those on live, active objects.
		public static T[] FindObjectsOfType<T>() => Engine.objects.Where(g => g.Is(true)).SelectMany(g => g.components.OfType<T>()).ToArray();
		public static T FindObjectOfType<T>() => FindObjectsOfType<T>().FirstOrDefault();
	}

	public class GameObject : Object {
		public string name, tag;
		internal bool destroyed, active = true;
		internal List<Component> components = new() { new Transform() };
		public GameObject(string name, params Type[] types) {
			this.name = name;
			foreach (var t in types) {
				var c = (Component)Activator.CreateInstance(t);
				if (c is Transform) components[0] = c; else components.Add(c);
			}
			foreach (var c in components) c.gameObject = this;
			Engine.objects.Add(this);
		}
		public Transform transform => (Transform)components[0];
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public void SetActive(bool value) { active = value; }
		// Not destroyed (and, with running, active), up to the root.
		internal bool Is(bool running) => !destroyed && (active || !running) && (transform.parent == null || transform.parent.gameObject.Is(running));
		internal GameObject copy() {
			var g = new GameObject(name) { tag = tag, active = active };
			g.components = components.Select(c => c.copy(g)).ToList();
			g.transform.parent = null;
			foreach (var child in transform.children) child.gameObject.copy().transform.parent = g.transform;
			return g;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponentsInChildren<T>() => gameObject.components.OfType<T>().Concat(transform.children.SelectMany(c => c.GetComponentsInChildren<T>())).ToArray();
		internal Component copy(GameObject g) {
			var c = (Component)MemberwiseClone();
			c.gameObject = g;
			return c;
		}
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class Transform : Component {
		internal Vector3 world;
		public Transform parent;
		internal Transform[] children => Engine.objects.Select(g => g.transform).Where(t => t.parent == this).ToArray();
		public Vector3 localScale = new(1, 1, 1);
		public Vector3 eulerAngles;
		// In the world; children move with it.
		public Vector3 position {
			get => world;
			set {
				foreach (var c in children) c.position += value - world;
				world = value;
			}
		}
		public Transform root => parent == null ? this : parent.root;
		public Transform GetChild(int index) => children[index];
		// Moves along the object's own rotation about z.
		public void Translate(Vector3 v) {
			var (sin, cos) = MathF.SinCos(eulerAngles.z * MathF.PI / 180);
			position += new Vector3(v.x * cos - v.y * sin, v.x * sin + v.y * cos, v.z);
		}
	}

	public class RectTransform : Transform { }

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		public void StartCoroutine(IEnumerator routine) { Engine.step(this, routine); }
		public static void print(object message) { Console.WriteLine(message); }
	}

	public class Collider2D : Behaviour { }

	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;
		internal float size => radius * Math.Max(transform.localScale.x, transform.localScale.y);
	}

	public static class Physics2D {
		public static Collider2D OverlapCircle(Vector2 point, float radius) => Object.FindObjectsOfType<CircleCollider2D>().FirstOrDefault(c => c.enabled && touch(point, radius, c));
		// A collider of no size touches nothing.
		internal static bool touch(Vector3 point, float radius, CircleCollider2D c) => radius > 0 && c.size > 0 && Vector3.Distance(point, c.transform.position) < radius + c.size;
	}

	public static class Time { public static float deltaTime, time; }

	public static class Random {
		static System.Random random = new();
		public static float value => (float)random.NextDouble();
		public static int Range(int min, int max) => random.Next(min, max);
		public static float Range(float min, float max) => min + (max - min) * value;
	}

	// Kept as key=value lines in a small text file in the working folder, read once a file.
	public static class PlayerPrefs {
		public static string file = "playerprefs.txt";
		static Dictionary<string, Dictionary<string, int>> loaded = new();
		static Dictionary<string, int> load() => loaded.TryGetValue(file, out var prefs) ? prefs : loaded[file] = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new();
		public static int GetInt(string key) => load().GetValueOrDefault(key);
		public static void SetInt(string key, int value) {
			var prefs = load();
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Input { public static Vector3 mousePosition; }

	// A 1920x1080 screen, 100 pixels to a unit, centred on the camera.
	public class Camera : Behaviour {
		/// <summary>
		/// The first camera found, whatever its tag, unlike Unity, which wants the tag MainCamera.
		/// </summary>
		public static Camera main => Object.FindObjectOfType<Camera>();
		public Vector3 ScreenToWorldPoint(Vector3 p) => transform.position + new Vector3(p.x - 960, p.y - 540, 0) / 100;
	}

	public class SpriteRenderer : Behaviour { public Color color = new(1, 1, 1, 1); }

	// The start calls the fade's animation event itself.
	public class Animator : Behaviour {
		/// <summary>
		/// Ignores the trigger, unlike Unity, which passes it to the controller's transitions.
		/// </summary>
		public void SetTrigger(string name) { }
	}

	// Stands in for the sound device: a line for each sound.
	public class AudioSource : Behaviour {
		public void Play() { Console.WriteLine("sound " + gameObject.name); }
	}

	public static class Engine {
		internal static List<GameObject> objects = new();
		// Each running coroutine, with the time it resumes at.
		static Dictionary<(MonoBehaviour, IEnumerator), float> routines = new();
		static HashSet<(Collider2D, Collider2D)> touching = new();

		// Clears the scene, as loading another one does.
		public static void Reset() {
			objects.Clear();
			routines.Clear();
		}
		internal static void step(MonoBehaviour owner, IEnumerator routine) {
			if (owner && routine.MoveNext()) routines[(owner, routine)] = Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
			else routines.Remove((owner, routine));
		}
		static bool running(Behaviour b) => b.enabled && b.gameObject.Is(true);
		static void call(object o, string method, params object[] args) {
			o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(o, args);
		}
		static void enter(Collider2D c, Collider2D other) {
			foreach (var b in c.gameObject.components.OfType<MonoBehaviour>().ToArray()) {
				if (c && other) call(b, "OnTriggerEnter2D", other);
			}
		}

		public static void Frame() {
			// A fixed sixtieth of a second, where Unity measures the time the last frame took.
			Time.deltaTime = 1 / 60f;
			Time.time += Time.deltaTime;
			foreach (var b in Object.FindObjectsOfType<MonoBehaviour>()) {
				if (running(b) && !b.started) {
					b.started = true;
					call(b, "Start");
				}
				if (running(b)) call(b, "Update");
			}
			foreach (var r in routines.Where(r => r.Value <= Time.time).ToArray()) {
				step(r.Key.Item1, r.Key.Item2);
			}
			var colliders = Object.FindObjectsOfType<CircleCollider2D>().Where(c => c.enabled).ToArray();
			var now = new HashSet<(Collider2D, Collider2D)>();
			foreach (var a in colliders) {
				foreach (var b in colliders.SkipWhile(c => c != a).Skip(1)) {
					// Any two enabled circle colliders that newly overlap get OnTriggerEnter2D on
					// both sides here, while Unity needs one of them to be a trigger and a
					// Rigidbody2D on one of them.
					if (Physics2D.touch(a.transform.position, a.size, b) && now.Add((a, b)) && !touching.Contains((a, b))) {
						enter(a, b);
						enter(b, a);
					}
				}
			}
			touching = now;
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour { public string text; }

	public class Image : Behaviour { }

	public class Button : Behaviour { }
}
