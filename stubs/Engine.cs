// Stand-in for the Unity player loop: the engine's side (life cycle, coroutines, cloning, destroying,
// scene loading) and the host's side for example/ and tests/ (scenes, frames, taps, keys, finding objects).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		static readonly List<GameObject> destroyQueue = new List<GameObject> ();
		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		static bool building;
		static int frameCount;
		internal static int pendingScene = -1;

		public const float frameTime = 0.02f;

		public static bool quit;

		// Exceptions thrown by the scripts: Unity logs them and goes on, and so does this.
		public static int errors;

		public static void RegisterScene (int index, Action build) => scenes [index] = build;

		/// <summary>
		/// Every live object, in hierarchy order.
		/// </summary>
		public static IEnumerable<GameObject> Objects {
			get {
				foreach (GameObject obj in objects.ToArray ()) {
					if (obj.transform.parent is null && !obj.destroyed) {
						foreach (GameObject inTree in Tree (obj.transform)) {
							yield return inTree;
						}
					}
				}
			}
		}

		static IEnumerable<GameObject> Tree (Transform root)
		{
			yield return root.gameObject;
			foreach (Transform child in root.children.ToArray ()) {
				foreach (GameObject obj in Tree (child)) {
					yield return obj;
				}
			}
		}

		public static string PathOf (GameObject obj)
		{
			return obj.transform.parent is null ? obj.name : PathOf (obj.transform.parent.gameObject) + "/" + obj.name;
		}

		/// <summary>
		/// The first active object whose path is the text or ends with "/" and the text.
		/// </summary>
		public static GameObject Find (string nameOrPath)
		{
			foreach (GameObject obj in Objects) {
				if (obj.activeInHierarchy && !obj.pendingDestroy) {
					string path = PathOf (obj);
					if (path == nameOrPath || path.EndsWith ("/" + nameOrPath)) {
						return obj;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Loads a registered scene now: what is not kept is destroyed, the scene is built, then Awake and Start run.
		/// </summary>
		public static void LoadScene (int index)
		{
			pendingScene = -1;
			foreach (GameObject obj in objects.ToArray ()) {
				if (obj.transform.parent is null && !obj.kept) {
					DestroyNow (obj);
				}
			}
			building = true;
			try {
				scenes [index] ();
			} finally {
				building = false;
			}
			foreach (GameObject obj in objects.ToArray ()) {
				Awaken (obj);
			}
			StartAll ();
		}

		/// <summary>
		/// One frame: Start where due, Update, coroutines, then destroying and scene loading at its end.
		/// </summary>
		public static void Frame (float seconds = frameTime)
		{
			frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			StartAll ();
			foreach (MonoBehaviour behaviour in Behaviours ()) {
				if (behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy) {
					Call (behaviour, "Update");
				}
			}
			foreach (Coroutine routine in coroutines.ToArray ()) {
				if (!routine.stopped && routine.frame < frameCount && Time.time >= routine.resumeAt) {
					Step (routine);
				}
			}
			coroutines.RemoveAll (routine => routine.stopped || routine.owner == null);
			foreach (GameObject obj in destroyQueue.ToArray ()) {
				DestroyNow (obj);
			}
			destroyQueue.Clear ();
			if (pendingScene >= 0) {
				LoadScene (pendingScene);
			}
		}

		/// <summary>
		/// Runs frames until that much unscaled time has passed.
		/// </summary>
		public static void Run (float seconds)
		{
			for (int i = (int)Math.Round (seconds / frameTime); i > 0 && !quit; i--) {
				Frame ();
			}
		}

		/// <summary>
		/// A pointer click as Unity's event system sends it, then the rest of the frame.
		/// Returns whether a handler took it.
		/// </summary>
		public static bool Click (GameObject target)
		{
			bool taken = false;
			Image image = target?.GetComponent<Image> ();
			Text text = target?.GetComponent<Text> ();
			if (target != null && target.activeInHierarchy && (image == null || image.raycastTarget) && (text == null || text.raycastTarget)) {
				for (Transform t = target.transform; t != null && !taken; t = t.parent) {
					foreach (Component component in t.gameObject.components.ToArray ()) {
						if (component is IPointerClickHandler handler && !component.destroyed && (!(component is Behaviour behaviour) || behaviour.enabled)) {
							taken = true;
							Guard (() => handler.OnPointerClick (new PointerEventData ()));
						}
					}
				}
			}
			Frame ();
			return taken;
		}

		/// <summary>
		/// The key is down for one frame.
		/// </summary>
		public static void PressKey (KeyCode key)
		{
			keysDown.Add (key);
			Frame ();
			keysDown.Clear ();
		}

		/// <summary>
		/// Destroys everything and sets time back, so that a test starts afresh.
		/// </summary>
		public static void Unload ()
		{
			foreach (GameObject obj in objects.ToArray ()) {
				if (obj.transform.parent is null) {
					DestroyNow (obj);
				}
			}
			destroyQueue.Clear ();
			coroutines.Clear ();
			keysDown.Clear ();
			ShortcutExtensions.tweens.Clear ();
			pendingScene = -1;
			quit = false;
			errors = 0;
			Time.time = 0;
			Time.timeScale = 1;
		}

		static IEnumerable<MonoBehaviour> Behaviours ()
		{
			foreach (GameObject obj in objects.ToArray ()) {
				foreach (Component component in obj.components.ToArray ()) {
					if (component is MonoBehaviour behaviour && !behaviour.IsDead) {
						yield return behaviour;
					}
				}
			}
		}

		static void StartAll ()
		{
			foreach (MonoBehaviour behaviour in Behaviours ()) {
				if (behaviour.awoken && !behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy && !behaviour.gameObject.pendingDestroy) {
					behaviour.started = true;
					Call (behaviour, "Start");
				}
			}
		}

		// Awake on every behaviour that is active in the hierarchy under obj and has not had it.
		internal static void Awaken (GameObject obj)
		{
			if (building || !obj.activeInHierarchy) {
				return;
			}
			foreach (GameObject inTree in Tree (obj.transform)) {
				if (!inTree.activeInHierarchy) {
					continue;
				}
				foreach (Component component in inTree.components.ToArray ()) {
					if (component is MonoBehaviour behaviour && !behaviour.awoken) {
						behaviour.awoken = true;
						Call (behaviour, "Awake");
					}
				}
			}
		}

		// Calls the most derived method of that name, whatever its access, as Unity does.
		static void Call (MonoBehaviour behaviour, string name)
		{
			Type type = behaviour.GetType ();
			if (!methods.TryGetValue ((type, name), out MethodInfo method)) {
				for (Type t = type; method == null && t != typeof (MonoBehaviour); t = t.BaseType) {
					method = t.GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
				}
				methods [(type, name)] = method;
			}
			if (method != null) {
				Guard (() => method.Invoke (behaviour, null));
			}
		}

		internal static void Guard (Action action)
		{
			try {
				action ();
			} catch (Exception e) {
				Exception cause = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
				errors++;
				Console.WriteLine ("Exception: " + cause);
			}
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.gameObject.activeInHierarchy) {
				Debug.LogError ("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
			coroutines.Add (coroutine);
			Step (coroutine);
			return coroutine;
		}

		// Runs a coroutine to its next yield.
		static void Step (Coroutine coroutine)
		{
			bool more = false;
			Guard (() => more = coroutine.routine.MoveNext ());
			if (!more) {
				coroutine.stopped = true;
				return;
			}
			coroutine.frame = frameCount;
			coroutine.resumeAt = Time.time + (coroutine.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
		}

		internal static void StopCoroutinesUnder (Transform root)
		{
			foreach (Coroutine coroutine in coroutines) {
				if (coroutine.owner.transform.IsChildOf (root)) {
					coroutine.stopped = true;
				}
			}
		}

		internal static void Destroy (Object target)
		{
			if (target is GameObject obj) {
				obj.pendingDestroy = true;
				destroyQueue.Add (obj);
			} else if (target is Component component) {
				component.destroyed = true;
				component.gameObject.components.Remove (component);
			}
		}

		static void DestroyNow (GameObject obj)
		{
			if (obj.destroyed) {
				return;
			}
			foreach (GameObject inTree in Tree (obj.transform)) {
				foreach (Component component in inTree.components.ToArray ()) {
					if (component is MonoBehaviour behaviour && behaviour.awoken) {
						Call (behaviour, "OnDestroy");
					}
				}
			}
			foreach (GameObject inTree in Tree (obj.transform)) {
				inTree.destroyed = true;
				objects.Remove (inTree);
			}
			obj.transform.parentTransform?.children.Remove (obj.transform);
			obj.transform.parentTransform = null;
			StopCoroutinesUnder (obj.transform);
		}

		/// <summary>
		/// Copies an object with its children, their components and field values; references into the
		/// copied tree point at the copy, arrays and lists are copied, references outside are kept.
		/// </summary>
		internal static GameObject Clone (GameObject original, Vector3 position)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object> ();
			GameObject clone = CopyTree (original, null, copies);
			clone.name = original.name + "(Clone)";
			clone.transform.position = position;
			foreach (KeyValuePair<Object, Object> pair in copies) {
				if (pair.Key is Component component && !(component is Transform)) {
					CopyFields (component, (Component)pair.Value, copies);
				}
			}
			Awaken (clone);
			return clone;
		}

		static GameObject CopyTree (GameObject original, Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject (original.name);
			copy.active = original.active;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.parentTransform = parent;
			parent?.children.Add (copy.transform);
			copies [original] = copy;
			copies [original.transform] = copy.transform;
			foreach (Component component in original.components) {
				if (!(component is Transform)) {
					Component copied = (Component)Activator.CreateInstance (component.GetType (), true);
					copied.owner = copy;
					copy.components.Add (copied);
					copies [component] = copied;
				}
			}
			foreach (Transform child in original.transform.children) {
				if (!child.gameObject.pendingDestroy) {
					CopyTree (child.gameObject, copy.transform, copies);
				}
			}
			return copy;
		}

		static void CopyFields (Component from, Component to, Dictionary<Object, Object> copies)
		{
			for (Type t = from.GetType (); t != typeof (MonoBehaviour) && t != typeof (Behaviour) && t != typeof (Component); t = t.BaseType) {
				foreach (FieldInfo field in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (field.FieldType != typeof (Coroutine)) {
						field.SetValue (to, CopyValue (field.GetValue (from), copies));
					}
				}
			}
			if (from is Behaviour behaviour) {
				((Behaviour)to).enabled = behaviour.enabled;
			}
		}

		static object CopyValue (object value, Dictionary<Object, Object> copies)
		{
			if (value is Object obj && copies.TryGetValue (obj, out Object copy)) {
				return copy;
			}
			if (value is Array array) {
				Array copied = Array.CreateInstance (array.GetType ().GetElementType (), array.Length);
				for (int i = 0; i < array.Length; i++) {
					copied.SetValue (CopyValue (array.GetValue (i), copies), i);
				}
				return copied;
			}
			if (value is IList list && value.GetType ().IsGenericType) {
				IList copied = (IList)Activator.CreateInstance (value.GetType ());
				foreach (object item in list) {
					copied.Add (CopyValue (item, copies));
				}
				return copied;
			}
			return value;
		}
	}
}
