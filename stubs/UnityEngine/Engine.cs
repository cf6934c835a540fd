// A stand-in for the Unity engine, not Unity: objects, components, messages and the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

// The host example plays the engine's part, so it sees the objects' components.
[assembly: InternalsVisibleTo ("Example")]

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		/// <summary>
		/// Destruction happens at once in this stub, removing the object and marking its
		/// components; Unity waits until the end of the current frame.
		/// </summary>
		public static void Destroy (Object obj) {
			obj.destroyed = true;
			if (obj is GameObject g) {
				Engine.objects.Remove (g);
				foreach (Component c in g.components)
					c.destroyed = true;
				foreach (Transform child in g.transform.children)
					Destroy (child.gameObject);
			} else if (obj is Component c) {
				c.gameObject.components.Remove (c);
			}
		}

		public static implicit operator bool (Object obj) {
			return obj != null && !obj.destroyed;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			Engine.objects.Add (this);
			transform = AddComponent<Transform> ();
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T ();
			c.gameObject = this;
			c.name = name;
			components.Add (c);
			if (c is MonoBehaviour b) {
				Engine.behaviours.Add (b);
				Engine.Message (b, "Awake", null);
			}
			return c;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public void SendMessage (string methodName, object value, SendMessageOptions options) {
			int received = 0;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToArray ())
				if (Engine.Message (b, methodName, value))
					received++;
			// RequireReceiver throws in this stub; Unity logs an error instead.
			if (received == 0 && options == SendMessageOptions.RequireReceiver)
				throw new MissingMethodException (name + " has no receiver for " + methodName);
		}

		public static GameObject Find (string name) {
			return Engine.objects.Find (o => o.name == name);
		}

		public static GameObject FindWithTag (string tag) {
			return Engine.objects.Find (o => o.tag == tag);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return FindWithTag (tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public bool CompareTag (string tag) {
			return gameObject.tag == tag;
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine (string methodName) {
			IEnumerator routine = (IEnumerator)Engine.Method (this, methodName).Invoke (this, null);
			Engine.Step (this, routine);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Quaternion rotation = new Quaternion (0, 0, 0, 1);
		internal List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		/// <summary>
		/// Local position and rotation are just the world values in this stub; in Unity they are
		/// relative to the parent.
		/// </summary>
		public Vector3 localPosition { get { return position; } set { position = value; } }
		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }

		public Transform parent {
			get { return parentTransform; }
			// Setting a parent here only records it and adds to its children, without leaving an
			// old parent's list, and null throws; Unity moves the child between parents, keeps its
			// world position and accepts null to unparent.
			set { parentTransform = value; value.children.Add (this); }
		}

		public Transform FindChild (string name) {
			return children.Find (t => t.gameObject.name == name);
		}
	}

	public class ScriptableObject : Object {
		public static T CreateInstance<T> () where T : ScriptableObject, new() {
			return new T ();
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	/// <summary>
	/// The frame loop, the stand-in's own: the host fills scenes, then calls Frame once a frame.
	/// </summary>
	public static class Engine {
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
		internal static string activeScene, pendingScene;
		static List<(MonoBehaviour owner, IEnumerator routine, float resume)> routines = new List<(MonoBehaviour, IEnumerator, float)> ();
		static float time;

		public static void Frame () {
			behaviours.RemoveAll (b => !b);
			foreach (MonoBehaviour b in behaviours.ToArray ())
				if (b && !b.started) {
					b.started = true;
					Message (b, "Start", null);
				}
			foreach (MonoBehaviour b in behaviours.ToArray ())
				if (b && b.enabled)
					Message (b, "Update", null);
			time += Time.deltaTime;
			foreach (var r in routines.ToArray ())
				if (r.resume <= time) {
					routines.Remove (r);
					Step (r.owner, r.routine);
				}
			Input.Clear ();
			if (pendingScene != null)
				Load ();
		}

		static void Load () {
			string name = pendingScene;
			pendingScene = null;
			if (!scenes.TryGetValue (name, out Action build))
				throw new ArgumentException ("unknown scene " + name);
			foreach (GameObject o in objects.ToArray ())
				Object.Destroy (o);
			routines.Clear ();
			activeScene = name;
			build ();
			foreach (GameObject o in objects.ToArray ())
				o.SendMessage ("OnLevelWasLoaded", null, SendMessageOptions.DontRequireReceiver);
		}

		internal static void Step (MonoBehaviour owner, IEnumerator routine) {
			if (owner && routine.MoveNext ())
				routines.Add ((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		internal static MethodInfo Method (MonoBehaviour b, string name) {
			return b.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		// Calls the named method of any visibility, with the value when it takes one parameter.
		internal static bool Message (MonoBehaviour b, string name, object value) {
			MethodInfo m = Method (b, name);
			if (m == null)
				return false;
			object[] args = m.GetParameters ().Length == 1 ? new[] { value } : null;
			m.Invoke (b, BindingFlags.DoNotWrapExceptions, null, args, null);
			return true;
		}
	}
}
