// Stand-in for the Unity engine (UnityEngine): a plain replacement holding only the members that the
// game's scripts call, and Engine, the part that runs them: the live scene, its frames, coroutines
// and messages. Nothing is drawn; GUI.Label keeps the labels of the last frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		public readonly Transform transform;
		List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		internal Component[] Components { get { return components.ToArray(); } }

		public void SetActive(bool value) {
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type) {
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			Engine.Send(component, "Awake");
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return (T)components.Find(c => c is T);
		}

		/// <summary>The first active object of the scene with this name, or null.</summary>
		public static GameObject Find(string name) {
			return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
		}

		/// <summary>Calls the method on every script of this object that has it; none needs to.</summary>
		public void SendMessage(string methodName) {
			foreach (Component component in Components)
				Engine.Send(component, methodName);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent;
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine(IEnumerator routine) {
			Engine.StartCoroutine(routine);
		}

		/// <summary>Nothing here is started with Invoke, so there is nothing to cancel.</summary>
		public void CancelInvoke(string methodName) {
		}

		public static void print(object message) {
			Debug.Log(message);
		}
	}

	public class GUITexture : Behaviour {
		public Rect pixelInset;
		public Color color = Color.white;

		/// <summary>The position as viewport coordinates times the screen size, plus pixelInset.</summary>
		public Rect GetScreenRect() {
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class SpriteRenderer : Behaviour {
		public Color color = Color.white;
	}

	public class BoxCollider : Behaviour {
	}

	/// <summary>Maps a screen point to the same x, y in the world: one unit a pixel.</summary>
	public class Camera : Behaviour {
		public static Camera main {
			get {
				GameObject o = Engine.objects.Find(g => g.tag == "MainCamera" && g.activeInHierarchy);
				return o == null ? null : o.GetComponent<Camera>();
			}
		}

		public Ray ScreenPointToRay(Vector3 position) {
			return new Ray { origin = position };
		}
	}

	public struct Ray {
		public Vector3 origin;
	}

	public struct RaycastHit {
		public Transform transform;
		public BoxCollider collider;
	}

	public static class Physics {
		public static bool Raycast(Ray ray, out RaycastHit hit) {
			return Raycast(ray, out hit, float.PositiveInfinity);
		}

		/// <summary>Hits the first active object with an enabled collider whose box, its position plus
		/// or minus half its localScale, holds the ray's x and y.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) {
			hit = new RaycastHit();
			foreach (GameObject o in Engine.objects) {
				BoxCollider box = o.GetComponent<BoxCollider>();
				Vector3 p = o.transform.position, size = o.transform.localScale;
				if (box != null && box.enabled && o.activeInHierarchy
					&& Math.Abs(ray.origin.x - p.x) <= size.x / 2 && Math.Abs(ray.origin.y - p.y) <= size.y / 2) {
					hit.transform = o.transform;
					hit.collider = box;
					return true;
				}
			}
			return false;
		}
	}

	public static class Input {
		public static Vector3 mousePosition;
		/// <summary>Set by the host for the one frame in which the button goes down.</summary>
		public static bool mouseButtonDown;

		public static bool GetMouseButtonDown(int button) {
			return button == 0 && mouseButtonDown;
		}
	}

	public static class Screen {
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Application {
		/// <summary>The scene that the last LoadLevel asked for; the host loads it after the frame.</summary>
		public static string requestedLevel;

		public static void LoadLevel(string name) {
			requestedLevel = name;
		}

		/// <summary>Every scene is in the build, as in a standalone player.</summary>
		public static float GetStreamProgressForLevel(string levelName) {
			return 1f;
		}
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key) {
			object value;
			return prefs.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static float GetFloat(string key) {
			object value;
			return prefs.TryGetValue(key, out value) && value is float ? (float)value : 0f;
		}

		public static string GetString(string key) {
			object value;
			return prefs.TryGetValue(key, out value) && value is string ? (string)value : "";
		}

		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class GUI {
		public static Matrix4x4 matrix;
		public static Color contentColor = Color.white;
		/// <summary>The labels drawn in the last frame.</summary>
		public static List<(Rect place, string text)> labels = new List<(Rect place, string text)>();

		public static void Label(Rect position, string text, GUIStyle style) {
			labels.Add((position, text));
		}
	}

	public class GUIStyle {
		public int fontSize;
		public FontStyle fontStyle;
	}

	public enum FontStyle { Normal, Bold }

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public struct Vector2 {
		public float x, y;
		public static Vector2 zero = new Vector2();

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector2(Vector3 v) {
			return new Vector2(v.x, v.y);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public struct Color {
		public float r, g, b, a;
		public static Color white = new Color { r = 1, g = 1, b = 1, a = 1 };
	}

	public struct Matrix4x4 {
	}

	public class HideInInspector : Attribute {
	}

	/// <summary>
	/// Runs the scripts of the live scene: the objects made since the last Clear. One frame calls Start
	/// once and then Update on each enabled script of an active object, steps the coroutines, then
	/// calls OnGUI. A script's exception is logged and the frame goes on.
	/// </summary>
	public static class Engine {
		public static List<GameObject> objects = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();
		static double time;
		static int frame;

		class Routine {
			public IEnumerator body;
			public double resumeAt;
			public int frame;
		}

		/// <summary>Ends every object of the scene and its coroutines, as a scene load does.</summary>
		public static void Clear() {
			objects.Clear();
			routines.Clear();
		}

		public static void Frame(float deltaTime) {
			Time.deltaTime = deltaTime;
			time += deltaTime;
			frame++;
			foreach (MonoBehaviour script in Scripts()) {
				if (!script.started) {
					script.started = true;
					Send(script, "Start");
				}
				Send(script, "Update");
			}
			// A coroutine waits at least until the next frame; WaitForSeconds counts game time.
			foreach (Routine routine in routines.ToArray())
				if (routine.frame < frame && routine.resumeAt <= time + 1e-4)
					Step(routine);
			GUI.labels.Clear();
			foreach (MonoBehaviour script in Scripts())
				Send(script, "OnGUI");
		}

		static IEnumerable<MonoBehaviour> Scripts() {
			foreach (GameObject o in objects.ToArray())
				foreach (Component component in o.Components)
					if (component is MonoBehaviour && ((MonoBehaviour)component).enabled && o.activeInHierarchy)
						yield return (MonoBehaviour)component;
		}

		internal static void StartCoroutine(IEnumerator body) {
			Routine routine = new Routine { body = body };
			routines.Add(routine);
			Step(routine);
		}

		static void Step(Routine routine) {
			try {
				if (!routine.body.MoveNext()) {
					routines.Remove(routine);
					return;
				}
			} catch (Exception e) {
				routines.Remove(routine);
				Debug.Log(e);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.resumeAt = time + (wait == null ? 0 : wait.seconds);
			routine.frame = frame;
		}

		/// <summary>Calls the message by name, private methods included; a target without it is passed over.</summary>
		internal static void Send(Component target, string message) {
			MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method == null)
				return;
			try {
				method.Invoke(target, null);
			} catch (TargetInvocationException e) {
				Debug.Log(e.InnerException);
			}
		}
	}
}
