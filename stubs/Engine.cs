// Stand-in for the Unity engine (UnityEngine), which is not here: the player loop, physics triggers,
// input and the services that the game's scripts call. What a player would see or hear is printed,
// one line each. Engine, Input.SetTouches, Collider.size and Camera.main's setter are the host-side
// calls that a scene builder needs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Tests")]

namespace UnityEngine
{
	public static class Engine
	{
		private const float FrameTime = 1f / 60f;
		internal const int Seed = 1;
		internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		internal static readonly List<Collider> colliders = new List<Collider>();
		internal static readonly List<Animation> animations = new List<Animation>();
		private static readonly List<Coroutine> coroutines = new List<Coroutine>();
		private static readonly List<(GameObject target, float at)> doomed = new List<(GameObject, float)>();
		private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		private static int frameCount;

		/// <summary>Where PlayerPrefs are kept: $PLAYERPREFS_FILE, or playerprefs.txt here.</summary>
		public static string PrefsFile
		{
			get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt"; }
		}

		/// <summary>Clears the last scene and resets time and the random seed; build makes the
		/// scene's objects with their fields set, then each script gets Main() and Awake().</summary>
		public static void LoadScene(Action build)
		{
			scripts.Clear();
			colliders.Clear();
			animations.Clear();
			coroutines.Clear();
			doomed.Clear();
			touching.Clear();
			frameCount = 0;
			Time.time = 0f;
			Time.deltaTime = 0f;
			Time.timeScale = 1f;
			Random.generator = new System.Random(Seed);
			Camera.main = null;
			Input.SetTouches();
			build();
			foreach (MonoBehaviour m in scripts.ToArray()) Load(m);
		}

		/// <summary>One frame of 1/60 s: due destroys, Start, triggers, Update, coroutines, animations.</summary>
		public static void Frame()
		{
			frameCount++;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var d in doomed.ToArray())
				if (Time.time >= d.at)
				{
					doomed.Remove(d);
					Kill(d.target);
				}
			foreach (MonoBehaviour m in scripts.ToArray())
				if (!m.started && Runs(m))
				{
					m.started = true;
					Send(m, "Start");
				}
			Triggers();
			foreach (MonoBehaviour m in scripts.ToArray())
				if (m.started && Runs(m)) Send(m, "Update");
			foreach (Coroutine c in coroutines.ToArray())
				if (frameCount >= c.frame && Time.time >= c.wake) Step(c);
			foreach (Animation a in animations) a.Advance(Time.deltaTime);
		}

		internal static void Print(string line) { Console.WriteLine(line); }

		private static bool Runs(MonoBehaviour m) { return m.enabled && m.gameObject.live; }

		private static void Load(MonoBehaviour m)
		{
			Send(m, "Main");
			Send(m, "Awake");
		}

		/// <summary>Calls a message by name where the script has it; an exception is printed, as
		/// Unity's console shows it, and the frame goes on.</summary>
		private static void Send(MonoBehaviour m, string message, params object[] args)
		{
			var key = (m.GetType(), message);
			if (!messages.TryGetValue(key, out MethodInfo method))
				messages[key] = method = m.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null || method.GetParameters().Length != args.Length) return;
			try { method.Invoke(m, args); }
			catch (TargetInvocationException e) { Report(m, message, e.InnerException); }
		}

		private static void Report(MonoBehaviour m, string where, Exception e)
		{
			Print(m.GetType().Name + "." + where + ": " + e.GetType().Name + ": " + e.Message);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		/// <summary>yield return null resumes next frame; WaitForSeconds in scaled time.</summary>
		private static void Step(Coroutine c)
		{
			bool more;
			try { more = !c.owner.gameObject.destroyed && c.routine.MoveNext(); }
			catch (Exception e)
			{
				Report(c.owner, "coroutine", e);
				more = false;
			}
			if (!more)
			{
				coroutines.Remove(c);
				return;
			}
			c.frame = frameCount + 1;
			c.wake = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0f;
		}

		/// <summary>OnTriggerEnter to the scripts on both objects when two enabled colliders on live
		/// objects of different bodies begin to overlap.</summary>
		private static void Triggers()
		{
			var live = colliders.Where(c => c.enabled && c.gameObject.live)
				.Select(c => (c, root: Root(c.transform), min: c.transform.position - Half(c), max: c.transform.position + Half(c)))
				.OrderBy(b => b.min.z).ToList();
			var now = new HashSet<(Collider, Collider)>();
			var entered = new List<(Collider, Collider)>();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count && live[j].min.z < live[i].max.z; j++)
				{
					var a = live[i];
					var b = live[j];
					if (a.root == b.root || a.min.x >= b.max.x || b.min.x >= a.max.x || a.min.y >= b.max.y || b.min.y >= a.max.y) continue;
					var pair = a.c.id < b.c.id ? (a.c, b.c) : (b.c, a.c);
					now.Add(pair);
					if (!touching.Contains(pair)) entered.Add(pair);
				}
			touching = now;
			foreach (var (a, b) in entered)
			{
				Trigger(a.gameObject, b);
				Trigger(b.gameObject, a);
			}
		}

		/// <summary>Colliders under one root are one body, as in Unity, and do not trigger each other.</summary>
		private static Transform Root(Transform t) { return t.parent == null ? t : Root(t.parent); }

		private static Vector3 Half(Collider c)
		{
			return new Vector3(Math.Abs(c.size.x), Math.Abs(c.size.y), Math.Abs(c.size.z)) * 0.5f;
		}

		private static void Trigger(GameObject target, Collider other)
		{
			foreach (Component c in target.components.ToArray())
				if (c is MonoBehaviour m && !target.destroyed) Send(m, "OnTriggerEnter", other);
		}

		internal static Collider Raycast(Ray ray)
		{
			Collider nearest = null;
			float best = float.MaxValue;
			foreach (Collider c in colliders)
			{
				Vector3 min = c.transform.position - Half(c), max = c.transform.position + Half(c);
				if (!c.enabled || !c.gameObject.live || ray.origin.x <= min.x || ray.origin.x >= max.x
					|| ray.origin.y <= min.y || ray.origin.y >= max.y || max.z < ray.origin.z) continue;
				float distance = Math.Max(0f, min.z - ray.origin.z);
				if (distance < best)
				{
					best = distance;
					nearest = c;
				}
			}
			return nearest;
		}

		/// <summary>Copies the object with its children and scripts, places it, then loads the scripts.</summary>
		internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var copies = new Dictionary<Object, Object>();
			var made = new List<(Component from, Component to)>();
			GameObject copy = Clone(source, copies, made);
			copy.name = source.name + "(Clone)";
			foreach (var pair in made) pair.to.Copy(pair.from, copies);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var pair in made)
				if (pair.to is MonoBehaviour m) Load(m);
			return copies[original];
		}

		private static GameObject Clone(GameObject source, Dictionary<Object, Object> copies, List<(Component, Component)> made)
		{
			var copy = new GameObject(source.name) { active = source.active };
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.rotation = source.transform.rotation;
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			foreach (Component c in source.components.Skip(1))
			{
				Component n = copy.Add((Component)Activator.CreateInstance(c.GetType()));
				copies[c] = n;
				made.Add((c, n));
			}
			foreach (Transform child in source.transform.children)
			{
				Transform t = Clone(child.gameObject, copies, made).transform;
				Vector3 local = t.localPosition;
				t.parent = copy.transform;
				t.localPosition = local;
			}
			return copy;
		}

		internal static void Destroy(Object obj, float t)
		{
			if (t <= 0f) Kill((GameObject)obj);
			else doomed.Add(((GameObject)obj, Time.time + t));
		}

		private static void Kill(GameObject target)
		{
			Mark(target);
			target.transform.parent = null;
		}

		private static void Mark(GameObject target)
		{
			target.destroyed = true;
			foreach (Component c in target.components)
			{
				if (c is MonoBehaviour m) scripts.Remove(m);
				if (c is Collider col) colliders.Remove(col);
				if (c is Animation a) animations.Remove(a);
			}
			foreach (Transform child in target.transform.children) Mark(child.gameObject);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }

		public static float time { get; internal set; }

		public static float timeScale { get; set; } = 1f;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position { get; set; }

		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		public static Touch[] touches { get; private set; } = new Touch[0];

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index) { return touches[index]; }

		/// <summary>Host side: the touches of the coming frames.</summary>
		public static void SetTouches(params Touch[] frameTouches) { touches = frameTouches; }
	}

	public static class Physics
	{
		/// <summary>The nearest collider ahead of the ray's origin; rays run along +z, as
		/// Camera.ScreenPointToRay makes them.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			Collider hit = Engine.Raycast(ray);
			hitInfo = new RaycastHit { transform = hit?.transform };
			return hit != null;
		}
	}

	public static class Application
	{
		public static void LoadLevel(string name) { Engine.Print("LoadLevel " + name); }

		public static void Quit() { Engine.Print("Quit"); }

		public static void OpenURL(string url) { Engine.Print("OpenURL " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print(Convert.ToString(message, CultureInfo.InvariantCulture)); }
	}

	/// <summary>Int values by key in a plain file (Engine.PrefsFile), one key=value a line.</summary>
	public static class PlayerPrefs
	{
		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			return Read().TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			SortedDictionary<string, int> all = Read();
			all[key] = value;
			File.WriteAllLines(Engine.PrefsFile, all.Select(p => p.Key + "=" + p.Value));
		}

		private static SortedDictionary<string, int> Read()
		{
			var all = new SortedDictionary<string, int>(StringComparer.Ordinal);
			if (File.Exists(Engine.PrefsFile))
				foreach (string line in File.ReadAllLines(Engine.PrefsFile))
				{
					int eq = line.LastIndexOf('=');
					all[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1), CultureInfo.InvariantCulture);
				}
			return all;
		}
	}

	/// <summary>The Android activity is a host too: a call is printed, nothing more.</summary>
	public class AndroidJavaObject
	{
		protected readonly string javaName;

		public AndroidJavaObject(string className) { javaName = className; }

		public void Call(string methodName, params object[] args)
		{
			Engine.Print("Android " + javaName + "." + methodName + "(" + string.Join(", ", args) + ")");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public FieldType GetStatic<FieldType>(string fieldName)
		{
			return (FieldType)(object)new AndroidJavaObject(javaName + "." + fieldName);
		}
	}
}
