// Stand-in for UnityEngine, not Unity itself: objects and components, Unity's messages found by
// name, frames of 0.02 s, coroutines and scene loads, as the game's scripts, the example and the
// tests use them. EngineHost is the stand-in's own host class, not Unity API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		public static void Destroy(Object obj) { EngineHost.destroyQueue.Add(obj); }

		public static void DontDestroyOnLoad(Object obj) { ((obj as Component)?.gameObject ?? (GameObject)obj).keep = true; }

		public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }

		public static T[] FindObjectsOfType<T>() where T : Object {
			return EngineHost.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
		}
	}

	public class GameObject : Object {
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool keep;
		private bool active = true;

		public GameObject(string name = "GameObject") : this(name, true) { }

		internal GameObject(string name, bool inScene) {
			this.name = name;
			transform = new Transform();
			Attach(transform);
			if (inScene) EngineHost.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) {
			// Turning an object off here only clears the flag and sends no OnDisable, unlike
			// Unity, which sends OnDisable to the enabled behaviours it deactivates; turning it on
			// still sends Awake and OnEnable through EngineHost.Enable.
			if (active == value) return;
			active = value;
			if (value) EngineHost.Enable(GetComponentsInChildren<Component>(), false);
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			Attach(component);
			if (EngineHost.pendingWake != null) EngineHost.pendingWake.Add(component);
			else EngineHost.Enable(new Component[] { component }, false);
			return component;
		}

		private void Attach(Component component) {
			component.gameObject = this;
			components.Add(component);
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T[] GetComponentsInChildren<T>() {
			return Subtree().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
		}

		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

		internal IEnumerable<GameObject> Subtree() {
			return new[] { this }.Concat(transform.children.SelectMany(t => t.gameObject.Subtree()));
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
	}

	public class Behaviour : Component {
		/// <summary>
		/// A plain field in this stub: setting it sends neither OnEnable nor OnDisable, unlike
		/// Unity; the host only reads it to decide whether Start, FixedUpdate and Update run.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awake, started;

		/// <summary>
		/// Returns nothing here, unlike Unity, which hands back a Coroutine that StopCoroutine can
		/// take; the first step runs at once, as in Unity.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) { EngineHost.StartRoutine(this, routine); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// The stand-in's host: steps frames, loads scenes through the example's builder, and gives taps,
	/// focus, quit and a reset.
	/// </summary>
	public static class EngineHost {
		public const float FrameTime = 0.02f;
		/// <summary>The scenes in build order; Application.LoadLevel(index) reads it.</summary>
		public static string[] Scenes = new string[0];
		/// <summary>Makes the objects that the named scene holds.</summary>
		public static Action<string> BuildScene;
		public static string PrefsPath = "playerprefs.json";
		public static double time;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<Component> pendingWake;
		internal static string pendingScene;
		private static List<Routine> routines = new List<Routine>();
		private static List<Action> later = new List<Action>();
		private static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		private class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public double until;
		}

		public static void Reset(string prefsPath) {
			objects.Clear();
			destroyQueue.Clear();
			routines.Clear();
			later.Clear();
			pendingScene = null;
			pendingWake = null;
			time = 0;
			Application.loadedLevelName = "";
			Screen.width = 720;
			Screen.height = 1280;
			PrefsPath = prefsPath;
			PlayerPrefs.Load();
			AdColony.Ads.Reset();
		}

		/// <summary>One frame: pending Starts, FixedUpdate, Update, coroutines, destroys, then a pending scene load.</summary>
		public static void Frame() {
			time += FrameTime;
			List<Action> due = later;
			later = new List<Action>();
			StartDue();
			// FixedUpdate runs exactly once per frame here, where Unity runs it zero or more times
			// per frame as fixed steps fall due.
			foreach (MonoBehaviour b in Live()) if (b.started && Runs(b)) Call(b, "FixedUpdate");
			foreach (MonoBehaviour b in Live()) if (b.started && Runs(b)) Call(b, "Update");
			foreach (Routine r in routines.ToArray()) {
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (time >= r.until && !Advance(r)) routines.Remove(r);
			}
			foreach (Action action in due) action();
			foreach (Object obj in destroyQueue.ToArray()) Remove(obj);
			destroyQueue.Clear();
			if (pendingScene != null) Load();
		}

		public static void Run(float seconds) {
			for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Frame();
		}

		/// <summary>A tap on an active object, after the Starts that are due, as Unity handles it in an update: an interactable Button's onClick, else its behaviours' OnMouseDown.</summary>
		public static void Tap(string name) {
			GameObject target = Find(name);
			if (target == null) throw new ArgumentException("no active object " + name);
			StartDue();
			Button button = target.GetComponent<Button>();
			if (button != null) {
				if (button.interactable) button.onClick.Invoke();
			} else {
				foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToArray()) Call(b, "OnMouseDown");
			}
		}

		public static void Focus(bool hasFocus) { Broadcast("OnApplicationFocus", hasFocus); }

		public static void Quit() { Broadcast("OnApplicationQuit"); }

		public static GameObject Find(string name) { return objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }

		/// <summary>Runs the action at the next frame, as an SDK answers later.</summary>
		public static void Later(Action action) { later.Add(action); }

		internal static void Enable(IEnumerable<Component> components, bool onlyNew) {
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray()) {
				if (b.destroyed || !b.gameObject.activeInHierarchy || (onlyNew && b.awake)) continue;
				if (!b.awake) {
					b.awake = true;
					Call(b, "Awake");
				}
				if (b.enabled) Call(b, "OnEnable");
			}
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body) {
			Routine r = new Routine { owner = owner, body = body };
			if (Advance(r)) routines.Add(r);
		}

		private static bool Advance(Routine r) {
			if (!r.body.MoveNext()) return false;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.until = wait == null ? 0 : time + wait.seconds - 1e-6;
			return true;
		}

		private static IEnumerable<MonoBehaviour> Live() {
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray();
		}

		private static void StartDue() {
			foreach (MonoBehaviour b in Live()) {
				if (!b.started && Runs(b)) {
					b.started = true;
					Call(b, "Start");
				}
			}
		}

		private static bool Runs(MonoBehaviour b) { return b.enabled && !b.destroyed && b.gameObject.activeInHierarchy; }

		private static void Broadcast(string message, params object[] args) {
			foreach (MonoBehaviour b in Live()) Call(b, message, args);
		}

		private static void Call(MonoBehaviour b, string message, params object[] args) {
			if (!methods.TryGetValue((b.GetType(), message), out MethodInfo method)) {
				method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[(b.GetType(), message)] = method;
			}
			method?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args.Length == 0 ? null : args, null);
		}

		private static void Remove(Object obj) {
			GameObject g = obj as GameObject;
			if (g == null) {
				Component c = (Component)obj;
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				return;
			}
			g.transform.parent = null;
			foreach (GameObject child in g.Subtree().ToArray()) {
				objects.Remove(child);
				child.destroyed = true;
				foreach (Component c in child.components) c.destroyed = true;
			}
		}

		private static void Load() {
			string scene = pendingScene;
			pendingScene = null;
			foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.keep).ToArray()) Remove(g);
			Application.loadedLevelName = scene;
			pendingWake = new List<Component>();
			BuildScene(scene);
			List<Component> wake = pendingWake;
			pendingWake = null;
			Enable(wake, true);
			Broadcast("OnLevelWasLoaded", Array.IndexOf(Scenes, scene));
		}
	}
}
