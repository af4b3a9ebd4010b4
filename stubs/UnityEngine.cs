// Stand-in for the Unity engine (namespaces UnityEngine, UnityEngine.SceneManagement, UnityEngine.Events):
// the objects, components, life cycle, time, coroutines, input, player prefs and resources that the
// game's scripts rely on. No renderer or audio device: pictures and clips are named placeholders.
// The host's side is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		internal bool destroyed;

		internal virtual bool IsDead => destroyed;

		static Object Alive (Object obj) => obj is null || obj.IsDead ? null : obj;

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator == (Object a, Object b) => ReferenceEquals (Alive (a), Alive (b));

		public static bool operator != (Object a, Object b) => !(a == b);

		public override bool Equals (object other) => other is Object obj ? this == obj : other is null && IsDead;

		public override int GetHashCode () => base.GetHashCode ();

		public override string ToString () => name;

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			// Only a GameObject can be cloned in this stub, and the rotation is ignored; Unity
			// also takes a component, clones its whole object and returns the matching component.
			return (T)(Object)Engine.Clone ((GameObject)(Object)original, position);
		}

		public static void Destroy (Object obj)
		{
			Engine.Destroy (obj);
		}

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject obj = target as GameObject ?? ((Component)target).gameObject;
			// This stub keeps the root of any object's hierarchy, while Unity keeps only a root
			// object and warns when given a child.
			obj.transform.root.gameObject.kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool active = true;
		internal bool kept;
		internal bool pendingDestroy;

		public Transform transform { get; }

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			transform.owner = this;
			components.Add (transform);
			Engine.objects.Add (this);
		}

		public bool activeSelf => active;

		public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy) {
				Engine.Awaken (this);
			} else if (was && !activeInHierarchy) {
				Engine.StopCoroutinesUnder (transform);
			}
		}

		public T GetComponent<T> ()
		{
			foreach (Component component in components) {
				if (component is T found && !component.destroyed) {
					return found;
				}
			}
			return default (T);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.owner = this;
			components.Add (component);
			if (activeInHierarchy) {
				Engine.Awaken (this);
			}
			return component;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject => owner;

		public Transform transform => owner.transform;

		public override string name { get => owner.name; set => owner.name = value; }

		internal override bool IsDead => destroyed || owner.destroyed;

		public T GetComponent<T> () => owner.GetComponent<T> ();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			return Engine.StartCoroutine (this, routine);
		}

		public void StopCoroutine (Coroutine routine)
		{
			if (routine != null && routine.owner == this) {
				routine.stopped = true;
			}
		}
	}

	public sealed class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		// Position in the world: a child moves with its parent.
		public Vector3 position {
			// Only positions add up here; Unity also applies the parents' rotation and scale.
			get => parentTransform is null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform is null ? value : value - parentTransform.position;
		}

		public Transform parent => parentTransform;

		public Transform root => parentTransform is null ? this : parentTransform.root;

		public int childCount => children.Count;

		public Transform GetChild (int index) => children [index];

		public void SetParent (Transform newParent)
		{
			Vector3 world = position;
			parentTransform?.children.Remove (this);
			parentTransform = newParent;
			newParent?.children.Add (this);
			position = world;
		}

		public void SetSiblingIndex (int index)
		{
			if (parentTransform is null) {
				return;
			}
			List<Transform> siblings = parentTransform.children;
			siblings.Remove (this);
			siblings.Insert (Math.Clamp (index, 0, siblings.Count), this);
		}

		public void SetAsLastSibling ()
		{
			SetSiblingIndex (int.MaxValue);
		}

		public bool IsChildOf (Transform other)
		{
			for (Transform t = this; t != null; t = t.parentTransform) {
				if (ReferenceEquals (t, other)) {
					return true;
				}
			}
			return false;
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
		internal int frame;
		internal bool stopped;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		// Scaled time: with timeScale 0 it stands still, and so do tweens and WaitForSeconds.
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
	}

	[AttributeUsage (AttributeTargets.Field, AllowMultiple = true)]
	public sealed class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header)
		{
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z = 0)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3 (0, 0, 0);

		public static Vector3 one => new Vector3 (1, 1, 1);

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator * (Vector3 a, float k) => new Vector3 (a.x * k, a.y * k, a.z * k);

		public static Vector3 LerpUnclamped (Vector3 a, Vector3 b, float t) => a + (b - a) * t;

		public override string ToString () => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion ();
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color (1, 1, 1);

		public static Color black => new Color (0, 0, 0);

		public static Color yellow => new Color (1, 0.92f, 0.016f);
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class TextAsset : Object
	{
		public string text;
	}

	// There is no audio device: a source only keeps what it plays.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;

		/// <summary>
		/// isPlaying stays true until Stop in this stub, whereas in Unity it turns false when a
		/// clip that does not loop ends.
		/// </summary>
		public void Play () => isPlaying = clip != null;

		public void Stop () => isPlaying = false;

		/// <summary>
		/// A one-shot leaves no trace in this stub, while Unity plays the clip once at that volume.
		/// </summary>
		public void PlayOneShot (AudioClip clip, float volumeScale)
		{
		}
	}

	public class Animation : Behaviour
	{
		public bool isPlaying;

		/// <summary>
		/// Always gives true here, whereas Unity gives false when there is no default clip to play.
		/// </summary>
		public bool Play () => isPlaying = true;

		public void Stop () => isPlaying = false;
	}

	public class Animator : Behaviour
	{
	}

	public class ParticleSystem : Component
	{
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);

		public static void LogError (object message) => Console.WriteLine ("Error: " + message);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		public static int Range (int min, int max) => max <= min ? min : random.Next (min, max);

		/// <summary>
		/// The maximum is never reached here, unlike Unity, whose float Range may return it.
		/// </summary>
		public static float Range (float min, float max) => min + (float)random.NextDouble () * (max - min);
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key) => Engine.keysDown.Contains (key);
	}

	public static class Application
	{
		public static void LoadLevel (int index) => SceneManagement.SceneManager.LoadScene (index);

		/// <summary>
		/// Only prints the link in this stub, where Unity opens it in the browser or store.
		/// </summary>
		public static void OpenURL (string url) => Console.WriteLine ("Open URL: " + url);

		public static void Quit ()
		{
			Console.WriteLine ("Application quit");
			Engine.quit = true;
		}
	}

	// Kept in memory and written through to a small file, as a device keeps them across restarts.
	public static class PlayerPrefs
	{
		public static string path = Environment.GetEnvironmentVariable ("PLAYER_PREFS") ?? "PlayerPrefs.prefs";

		static Dictionary<string, int> values;
		static string loadedFrom;

		static Dictionary<string, int> Values {
			get {
				if (values == null || loadedFrom != path) {
					values = new Dictionary<string, int> ();
					loadedFrom = path;
					if (File.Exists (path)) {
						foreach (string line in File.ReadAllLines (path)) {
							int tab = line.LastIndexOf ('\t');
							if (tab > 0 && int.TryParse (line.Substring (tab + 1), out int value)) {
								values [line.Substring (0, tab)] = value;
							}
						}
					}
				}
				return values;
			}
		}

		public static int GetInt (string key, int defaultValue = 0) => Values.TryGetValue (key, out int value) ? value : defaultValue;

		/// <summary>
		/// Each set writes the whole file at once, while Unity keeps the change in memory until
		/// Save or quit.
		/// </summary>
		public static void SetInt (string key, int value)
		{
			Values [key] = value;
			Save ();
		}

		public static void DeleteAll ()
		{
			Values.Clear ();
			Save ();
		}

		static void Save ()
		{
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, int> pair in values) {
				lines.Add (pair.Key + "\t" + pair.Value);
			}
			File.WriteAllLines (path, lines);
		}
	}

	public static class Resources
	{
		// Text assets are read from Resources/ beside the game; any other asset is a blank placeholder
		// named by its path, as no art or sound ships with the scripts.
		public static Object Load (string path, Type systemTypeInstance)
		{
			if (systemTypeInstance == typeof (TextAsset)) {
				foreach (string extension in new[] { ".json", ".txt" }) {
					string file = Path.Combine (AppContext.BaseDirectory, "Resources", path + extension);
					if (File.Exists (file)) {
						return new TextAsset { name = path, text = File.ReadAllText (file) };
					}
				}
				return null;
			}
			Object placeholder = (Object)Activator.CreateInstance (systemTypeInstance);
			placeholder.name = path;
			return placeholder;
		}

		public static T Load<T> (string path) where T : Object => (T)Load (path, typeof (T));
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// The scene is swapped at the end of the frame.
		public static void LoadScene (int sceneBuildIndex) => Engine.pendingScene = sceneBuildIndex;
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction ();
}
