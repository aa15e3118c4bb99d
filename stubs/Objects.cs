// Stand-in for the Unity engine (UnityEngine), which is not here: objects, components and the
// built-in components that the game's scripts use. Copy holds what Instantiate copies of each.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Instantiate(original, position, rotation);
		}

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		/// <summary>
		/// Engine.Destroy casts to GameObject, so passing a component throws InvalidCastException
		/// here, unlike Unity, which removes just that component.
		/// </summary>
		public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;

		public GameObject(string name)
		{
			this.name = name;
			active = true;
			Add(new Transform());
		}

		public bool active { get; set; }

		public Transform transform { get { return (Transform)components[0]; } }

		/// <summary>
		/// Adds an Animation when there is none, unlike Unity, where this property then gives null;
		/// audio below does the same with AudioSource.
		/// </summary>
		public Animation animation { get { return Get<Animation>() ?? AddComponent<Animation>(); } }

		public AudioSource audio { get { return Get<AudioSource>() ?? AddComponent<AudioSource>(); } }

		public Collider collider { get { return Get<Collider>(); } }

		/// <summary>
		/// Awake is not called here, unlike Unity, which calls it at once for an active object;
		/// scripts get it only from Engine.LoadScene or Instantiate.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			return (T)Add(new T());
		}

		internal Component Add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour m) Engine.scripts.Add(m);
			if (c is Collider col) Engine.colliders.Add(col);
			if (c is Animation a) Engine.animations.Add(a);
			return c;
		}

		internal T Get<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T t) return t;
			return null;
		}

		/// <summary>Active itself and under active parents, and not destroyed.</summary>
		internal bool live
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.live); }
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public Transform transform { get { return gameObject.transform; } }

		public AudioSource audio { get { return gameObject.audio; } }

		public Animation animation { get { return gameObject.animation; } }

		public Collider collider { get { return gameObject.collider; } }

		public bool active { get { return gameObject.active; } set { gameObject.active = value; } }

		internal virtual void Copy(Component source, Dictionary<Object, Object> copies) { }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;

		internal override void Copy(Component source, Dictionary<Object, Object> copies)
		{
			enabled = ((Behaviour)source).enabled;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }

		/// <summary>As Unity does: public fields that are not NonSerialized; a reference into the
		/// copied hierarchy points to its copy.</summary>
		internal override void Copy(Component source, Dictionary<Object, Object> copies)
		{
			base.Copy(source, copies);
			// Private fields marked SerializeField are skipped here, though Unity copies them.
			for (System.Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized) continue;
					object value = f.GetValue(source);
					if (value is Object o && copies.TryGetValue(o, out Object copy)) value = copy;
					f.SetValue(this, value);
				}
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int frame;
		internal float wake;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>A child's position follows its parent's; rotation is kept, not applied.</summary>
	public sealed class Transform : Component
	{
		private Transform parentTransform;
		internal Vector3 localPosition;
		internal Quaternion rotation = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			// Parent scale is ignored as well as rotation, unlike Unity, where both shape a
			// child's world position.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		/// <summary>Setting it keeps the world position, as in Unity.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public void Translate(Vector3 translation) { position = position + translation; }

		public Transform FindChild(string name) { return children.Find(c => c.name == name); }
	}

	/// <summary>A box of the given size around its object's position.</summary>
	public class Collider : Component
	{
		private static int made;
		internal readonly int id = ++made;

		public bool enabled { get; set; } = true;

		public Vector3 size { get; set; } = new Vector3(1, 1, 1);

		internal override void Copy(Component source, Dictionary<Object, Object> copies)
		{
			enabled = ((Collider)source).enabled;
			size = ((Collider)source).size;
		}
	}

	public sealed class Camera : Behaviour
	{
		public static Camera main { get; set; }

		/// <summary>100 screen pixels to a unit from the camera's position; the ray runs along +z.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(transform.position + position * 0.01f, Vector3.forward);
		}
	}

	public sealed class GUIText : Behaviour
	{
		public string text { get; set; }

		internal override void Copy(Component source, Dictionary<Object, Object> copies)
		{
			base.Copy(source, copies);
			text = ((GUIText)source).text;
		}
	}

	public sealed class GUITexture : Behaviour { }

	public sealed class TextMesh : Component
	{
		public string text { get; set; }

		internal override void Copy(Component source, Dictionary<Object, Object> copies)
		{
			text = ((TextMesh)source).text;
		}
	}

	public sealed class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public sealed class AudioSource : Behaviour
	{
		public float volume { get; set; } = 1f;

		public AudioClip clip { get; set; }

		public void Play() { Engine.Print(name + " plays sound " + clip?.name); }

		public void PlayOneShot(AudioClip clip) { Engine.Print(name + " plays sound " + clip?.name); }

		internal override void Copy(Component source, Dictionary<Object, Object> copies)
		{
			base.Copy(source, copies);
			volume = ((AudioSource)source).volume;
			clip = ((AudioSource)source).clip;
		}
	}

	public static class AudioListener
	{
		public static float volume { get; set; } = 1f;
	}

	/// <summary>One current clip and a queue; with no art every clip lasts one second.</summary>
	public sealed class Animation : Behaviour
	{
		private string current;
		private float elapsed;
		private readonly Queue<string> queue = new Queue<string>();

		public void Play(string animation)
		{
			Stop();
			Begin(animation);
			Engine.Print(name + " animates " + animation);
		}

		/// <summary>
		/// fadeLength is ignored and the clip starts at once, where Unity blends over that time;
		/// CrossFadeQueued likewise.
		/// </summary>
		public void CrossFade(string animation, float fadeLength) { Play(animation); }

		public void PlayQueued(string animation)
		{
			if (current == null) Begin(animation);
			else queue.Enqueue(animation);
		}

		public void CrossFadeQueued(string animation, float fadeLength) { PlayQueued(animation); }

		public void Stop()
		{
			current = null;
			queue.Clear();
		}

		public bool IsPlaying(string animation) { return current == animation; }

		private void Begin(string animation)
		{
			current = animation;
			elapsed = 0f;
		}

		internal void Advance(float deltaTime)
		{
			if (current == null) return;
			elapsed += deltaTime;
			if (elapsed >= 1f)
			{
				current = null;
				if (queue.Count > 0) Begin(queue.Dequeue());
			}
		}
	}
}
