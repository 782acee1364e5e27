// Stands in for the Unity engine, which can't run here: the objects, components and behaviours
// of the one loaded scene, with only what the scripts in src/ call and what the host needs.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		// As in the engine, an object of an unloaded scene compares equal to null.
		public static bool operator == (Object a, Object b) {
			bool aliveA = a is object && !a.destroyed, aliveB = b is object && !b.destroyed;
			return aliveA == aliveB && (!aliveA || ReferenceEquals (a, b));
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return base.Equals (other);
		}

		public override int GetHashCode () {
			return base.GetHashCode ();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Transform parent;

		public void Translate (Vector3 translation) {
			position = new Vector3 (position.x + translation.x, position.y + translation.y, position.z + translation.z);
		}
	}

	public class GameObject : Object {
		// The objects of the loaded scene; the host empties it when it unloads the scene.
		internal static List<GameObject> scene = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		public string tag;
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; private set; }

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			scene.Add (this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public static GameObject Find (string name) {
			return scene.FirstOrDefault (o => o.activeInHierarchy && o.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return scene.FirstOrDefault (o => o.activeInHierarchy && o.tag == tag);
		}
	}

	public class MonoBehaviour : Component {
		static List<(MonoBehaviour target, string method, float time)> invoked = new List<(MonoBehaviour, string, float)> ();

		public void Invoke (string methodName, float time) {
			invoked.Add ((this, methodName, Time.time + time));
		}

		// Runs a message such as Start or FixedUpdate, or a method by its name, where the script has it.
		internal void Send (string method) {
			MethodInfo found = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (found != null) {
				found.Invoke (this, null);
			}
		}

		// Runs the invoked calls that are due; those of an unloaded scene's objects are dropped.
		internal static void RunInvokes () {
			var due = invoked.FindAll (call => call.time <= Time.time);
			invoked.RemoveAll (call => call.time <= Time.time);
			foreach (var call in due) {
				if (call.target != null) {
					call.target.Send (call.method);
				}
			}
		}
	}
}
