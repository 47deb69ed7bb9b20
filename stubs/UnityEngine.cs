// Stand-in for the Unity engine's scene API (UnityEngine), which can't run here: only the members that
// the game's scripts and its host (example/) call. Objects keep their state; nothing is rendered.
// Awake runs when a GameObject first becomes active in a loaded scene; Engine runs the frames.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static T Instantiate<T> (T original, Transform parent) where T : Object
		{
			GameObject copy = ((GameObject)(Object)original).clone ();
			copy.transform.SetParent (parent);
			if (copy.activeInHierarchy) {
				copy.awaken ();
			}
			return (T)(Object)copy;
		}

		public static void DestroyImmediate (Object obj)
		{
			Transform transform = ((GameObject)obj).transform;
			if (transform.parent != null) {
				transform.parent.children.Remove (transform);
			}
			Engine.scene.Remove ((GameObject)obj);
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
		}

		public Transform transform { get; private set; }

		public GameObject gameObject {
			get { return this; }
		}

		public bool activeSelf {
			get { return active; }
		}

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			active = value;
			if (value && activeInHierarchy) {
				awaken ();
			}
		}

		/// <summary>Adds a component; a RectTransform takes the place of the Transform, as a UI object's does.</summary>
		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			if (component is Transform) {
				if (transform != null) {
					((Transform)(object)component).replace (transform);
					components.Remove (transform);
				}
				transform = component as Transform;
			}
			components.Add (component);
			return component;
		}

		public T GetComponent<T> ()
		{
			foreach (Component component in components) {
				if (component is T) {
					return (T)(object)component;
				}
			}
			return default(T);
		}

		internal void awaken ()
		{
			foreach (Component component in components.ToArray ()) {
				MonoBehaviour behaviour = component as MonoBehaviour;
				if (behaviour != null && !behaviour.awoken) {
					behaviour.awoken = true;
					behaviour.call ("Awake");
				}
			}
			foreach (Transform child in transform.children.ToArray ()) {
				if (child.gameObject.activeSelf) {
					child.gameObject.awaken ();
				}
			}
		}

		internal GameObject clone ()
		{
			GameObject copy = (GameObject)MemberwiseClone ();
			copy.components = new List<Component> ();
			foreach (Component component in components) {
				Component part = component.copy ();
				part.gameObject = copy;
				copy.components.Add (part);
				if (component == transform) {
					copy.transform = (Transform)part;
				}
			}
			copy.transform.children = new List<Transform> ();
			foreach (Transform child in transform.children) {
				child.gameObject.clone ().transform.SetParent (copy.transform);
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		internal virtual Component copy ()
		{
			return (Component)MemberwiseClone ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;

		public bool isActiveAndEnabled {
			get { return enabled && gameObject.activeInHierarchy; }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		static Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo> ();
		internal bool awoken;
		internal bool started;

		public static void print (object message)
		{
			Debug.Log (message);
		}

		internal override Component copy ()
		{
			MonoBehaviour copy = (MonoBehaviour)base.copy ();
			copy.awoken = false;
			copy.started = false;
			return copy;
		}

		/// <summary>Calls the engine message (Awake, Start, Update) that the script declares; an exception is printed, as the engine does.</summary>
		internal void call (string message)
		{
			string key = GetType ().FullName + "." + message;
			MethodInfo method;
			if (!messages.TryGetValue (key, out method)) {
				method = GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, System.Type.EmptyTypes);
				messages [key] = method;
			}
			if (method == null) {
				return;
			}
			try {
				method.Invoke (this, null);
			} catch (TargetInvocationException e) {
				Debug.LogException (e.InnerException);
			}
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal List<Transform> children = new List<Transform> ();
		public Vector3 position;

		public Transform parent { get; private set; }

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public void SetParent (Transform newParent)
		{
			if (parent != null) {
				parent.children.Remove (this);
			}
			parent = newParent;
			if (parent != null) {
				parent.children.Add (this);
			}
		}

		public IEnumerator GetEnumerator ()
		{
			return children.GetEnumerator ();
		}

		internal void replace (Transform old)
		{
			position = old.position;
			parent = old.parent;
			if (parent != null) {
				parent.children [parent.children.IndexOf (old)] = this;
			}
			foreach (Transform child in old.children) {
				child.parent = this;
				children.Add (child);
			}
		}
	}

	public class RectTransform : Transform
	{
		public Rect rect;
		public Vector2 anchoredPosition;
	}

	public struct Rect
	{
		public float width;
	}

	/// <summary>
	/// The engine's side, which the host calls: the loaded scene's root objects and the frames of the player loop.
	/// </summary>
	public static class Engine
	{
		public static readonly List<GameObject> scene = new List<GameObject> ();
		static List<KeyValuePair<float, System.Action>> pending = new List<KeyValuePair<float, System.Action>> ();
		static float clock;

		/// <summary>Loads a scene: Awake runs for the active objects, root by root in the order given.</summary>
		public static void load (params GameObject[] roots)
		{
			scene.Clear ();
			pending.Clear ();
			clock = 0;
			Application.quitRequested = false;
			Time.timeScale = 1;
			Time.frameCount = 0;
			scene.AddRange (roots);
			foreach (GameObject root in roots) {
				if (root.activeSelf) {
					root.awaken ();
				}
			}
		}

		/// <summary>One frame: Start before a behaviour's first Update, then Update for every enabled behaviour on an active object.</summary>
		public static void frame (float seconds)
		{
			Time.frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			clock += seconds;
			foreach (KeyValuePair<float, System.Action> action in pending.ToArray ()) {
				if (action.Key <= clock) {
					pending.Remove (action);
					action.Value ();
				}
			}
			List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
			foreach (GameObject root in scene.ToArray ()) {
				collect (root, behaviours);
			}
			foreach (MonoBehaviour behaviour in behaviours) {
				if (behaviour.isActiveAndEnabled) {
					if (!behaviour.started) {
						behaviour.started = true;
						behaviour.call ("Start");
					}
					behaviour.call ("Update");
				}
			}
			Input.clear ();
		}

		/// <summary>Runs an action at the first frame after the given seconds, as a plug-in's answer arrives.</summary>
		internal static void later (float seconds, System.Action action)
		{
			pending.Add (new KeyValuePair<float, System.Action> (clock + seconds, action));
		}

		static void collect (GameObject obj, List<MonoBehaviour> behaviours)
		{
			if (!obj.activeSelf) {
				return;
			}
			foreach (Component component in obj.components) {
				if (component is MonoBehaviour) {
					behaviours.Add ((MonoBehaviour)component);
				}
			}
			foreach (Transform child in obj.transform.children) {
				collect (child.gameObject, behaviours);
			}
		}
	}
}
