// Stand-in for the game engine's player loop and services (UnityEngine): the frame loop (Awake on
// creation, Start before the first Update, Update, due Invokes, OnGUI, deferred Destroys), Time,
// Input set by the host, Screen, Application, Debug, GUI and PlayerPrefs kept in a file.
// No physics is simulated: the host delivers trigger and collision messages itself.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Pending { public MonoBehaviour target; public string method; public float due; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		static readonly Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();

		/// <summary>The live scene's game objects in creation order.</summary>
		public static IEnumerable<GameObject> Objects { get { return objects.ToList(); } }

		/// <summary>Runs one frame of 1/60 s, scaled by Time.timeScale.</summary>
		public static void Frame()
		{
			Time.deltaTime = Time.timeScale / 60f;
			Time.time += Time.deltaTime;
			List<Behaviour> running = Running();
			foreach (Behaviour b in running)
				if (!b.started && IsRunning(b)) { b.started = true; Call(b, "Start"); }
			foreach (Behaviour b in running)
				if (b.started && IsRunning(b)) Call(b, "Update");
			foreach (Pending p in invokes.Where(p => p.due <= Time.time).OrderBy(p => p.due).ToList())
				if (invokes.Remove(p)) Call(p.target, p.method);
			GUI.areas.Clear();
			foreach (Behaviour b in Running())
				if (b.started) Call(b, "OnGUI");
			foreach (Object o in pendingDestroy.ToList()) DestroyNow(o);
			pendingDestroy.Clear();
			Input.down.Clear();
			Input.touches = new Touch[0];
		}

		/// <summary>Drops the whole scene and resets time and input, for a fresh start.</summary>
		public static void Clear()
		{
			foreach (GameObject g in objects)
			{
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
			}
			objects.Clear();
			invokes.Clear();
			pendingDestroy.Clear();
			Time.time = 0;
			Time.timeScale = 1;
			Input.down.Clear();
			Input.touches = new Touch[0];
			Input.acceleration = Vector3.zero;
			Application.quitRequested = false;
			AudioSource.played.Clear();
		}

		static List<Behaviour> Running()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Behaviour>()).Where(b => b.enabled).ToList();
		}

		static bool IsRunning(Behaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		/// <summary>Calls a method by name, public or not, with the value where it takes one; a
		/// script's exception is logged and the frame goes on, as the engine does.</summary>
		internal static void Call(Component c, string name, object value = null)
		{
			if (!methods.TryGetValue((c.GetType(), name), out MethodInfo m))
				methods[(c.GetType(), name)] = m = c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			ParameterInfo[] ps = m.GetParameters();
			try
			{
				m.Invoke(c, ps.Length == 0 ? null : new[] { value ?? ps[0].DefaultValue });
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
		}

		/// <summary>Points the clone's references to parts of the original tree at the clone's parts.</summary>
		internal static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (System.Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(c);
					if (value is Object o && map.TryGetValue(o, out Object to)) f.SetValue(c, to);
					else if (value is Object[] array)
					{
						Object[] copy = (Object[])array.Clone();
						for (int i = 0; i < copy.Length; i++)
							if (copy[i] is Object e && map.TryGetValue(e, out Object part)) copy[i] = part;
						f.SetValue(c, copy);
					}
				}
		}

		internal static void DestroyNow(Object obj)
		{
			GameObject g = (GameObject)obj;
			if (g == null) return;
			g.destroyed = true;
			foreach (Component c in g.components.ToList())
			{
				if (c is MonoBehaviour) Call(c, "OnDestroy");
				c.destroyed = true;
			}
			foreach (Transform child in g.transform.children.ToList()) DestroyNow(child.gameObject);
			g.transform.SetParent(null);
			objects.Remove(g);
			invokes.RemoveAll(p => p.target.destroyed);
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public enum KeyCode { Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	/// <summary>Set by the host: buttons and keys held down for the coming frame, touches, tilt.</summary>
	public static class Input
	{
		public static readonly HashSet<string> down = new HashSet<string>();
		public static Touch[] touches = new Touch[0];
		public static Vector3 acceleration;
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetButton(string buttonName) { return down.Contains(buttonName); }
		public static bool GetButtonDown(string buttonName) { return down.Contains(buttonName); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key.ToString()); }
	}

	public static class Screen
	{
		public static int width = 720;
		public static int height = 1280;
	}

	public static class Application
	{
		public static bool quitRequested;
		public static void Quit() { quitRequested = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { System.Console.WriteLine(message); }
	}

	public static class GUI
	{
		/// <summary>The text areas drawn in the last frame's OnGUI.</summary>
		public static readonly List<string> areas = new List<string>();
		public static string TextArea(Rect position, string text) { areas.Add(text); return text; }
	}

	public static class PlayerPrefs
	{
		/// <summary>The file the settings are kept in.</summary>
		public static string path = "PlayerPrefs.txt";

		static Dictionary<string, string> Load()
		{
			if (!File.Exists(path)) return new Dictionary<string, string>();
			return File.ReadAllLines(path).Select(l => l.Split(new[] { '=' }, 2)).ToDictionary(p => p[0], p => p[1]);
		}

		public static string GetString(string key, string defaultValue) { return Load().TryGetValue(key, out string v) ? v : defaultValue; }
		public static int GetInt(string key, int defaultValue) { return int.Parse(GetString(key, defaultValue.ToString())); }
		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

		public static void SetString(string key, string value)
		{
			Dictionary<string, string> prefs = Load();
			prefs[key] = value;
			File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}
}
