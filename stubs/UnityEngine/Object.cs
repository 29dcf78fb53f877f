// Stand-in for the Unity engine (not Unity itself): objects, the hierarchy, components and scripts,
// with only the members the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute {
	}

	public class Object {
		public string name;

		public static Object Instantiate (Object original) {
			if (original is GameObject go) {
				return Engine.Clone (go);
			}
			// Only GameObjects can be copied in this stub, while Unity's Instantiate also clones
			// components and other assets.
			throw new ArgumentException ("Only GameObjects can be instantiated here: " + original);
		}

		public static T Instantiate<T> (T original) where T : Object {
			return (T)Instantiate ((Object)original);
		}

		public static void Destroy (Object obj) {
			Engine.QueueDestroy (obj);
		}

		public static void DontDestroyOnLoad (Object target) {
			GameObject go = target is Component c ? c.gameObject : target as GameObject;
			if (go != null) {
				go.transform.root.gameObject.persistent = true;
			}
		}

		/// <summary>
		/// Gives the bare name here, while Unity's ToString adds the type in parentheses.
		/// </summary>
		public override string ToString () {
			return name;
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component> ();
		internal bool active = true;
		internal bool isAsset;
		internal bool destroyed;
		internal bool persistent;
		public readonly Transform transform;

		public GameObject () : this ("New Game Object") {
		}

		public GameObject (string name) : this (name, false) {
		}

		internal GameObject (string name, bool asset) {
			this.name = name;
			isAsset = asset;
			transform = new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			if (!asset) {
				Engine.Register (this);
			}
		}

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get {
				return !isAsset && !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
			}
		}

		public void SetActive (bool value) {
			if (active == value) {
				return;
			}
			bool was = activeInHierarchy;
			active = value;
			Engine.Follow (this, was);
		}

		public T GetComponent<T> () where T : class {
			return components.OfType<T> ().FirstOrDefault ();
		}

		internal Component GetComponent (Type type) {
			return components.FirstOrDefault (c => type.IsInstanceOfType (c));
		}

		public T AddComponent<T> () where T : Component, new() {
			return (T)AddComponent (typeof (T));
		}

		internal Component AddComponent (Type type) {
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			if (activeInHierarchy) {
				Engine.Enable (c);
			}
			return c;
		}

		public void SendMessage (string methodName) {
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ()) {
				received |= Engine.Send (b, methodName);
			}
			if (!received) {
				Engine.Error ("SendMessage " + methodName + " has no receiver on " + name);
			}
		}

		/// <summary>The newest active object of that name, as the engine finds it.</summary>
		public static GameObject Find (string name) {
			return Engine.FindNewest (name, true);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : class {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component, IEnumerable {
		internal readonly List<Transform> children = new List<Transform> ();
		public Transform parent { get; private set; }
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		Vector3 euler;

		public Vector3 eulerAngles {
			get { return euler; }
			set { euler = new Vector3 (Wrap (value.x), Wrap (value.y), Wrap (value.z)); }
		}

		static float Wrap (float angle) {
			angle %= 360f;
			return angle < 0 ? angle + 360f : angle;
		}

		public Transform root { get { return parent == null ? this : parent.root; } }

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) {
			return children[index];
		}

		/// <summary>
		/// Matches only direct children by exact name, while Unity's Transform.Find also takes
		/// slash-separated paths to deeper children.
		/// </summary>
		public Transform Find (string name) {
			return children.FirstOrDefault (c => c.gameObject.name == name);
		}

		/// <summary>
		/// worldPositionStays is ignored here, so local position, scale and angles are kept. Unity
		/// with true adjusts them to keep the world placement.
		/// </summary>
		public void SetParent (Transform newParent, bool worldPositionStays) {
			bool was = gameObject.activeInHierarchy;
			if (parent != null) {
				parent.children.Remove (this);
			}
			parent = newParent;
			if (newParent != null) {
				newParent.children.Add (this);
			}
			Engine.Follow (gameObject, was);
		}

		public IEnumerator GetEnumerator () {
			return children.ToList ().GetEnumerator ();
		}
	}

	public class Behaviour : Component {
		internal bool awoken;
		internal bool started;
		internal bool enabledState;
	}

	public class MonoBehaviour : Behaviour {

		public Coroutine StartCoroutine (IEnumerator routine) {
			return Engine.StartCoroutine (this, routine);
		}

		public void StopAllCoroutines () {
			Engine.StopCoroutines (this);
		}

		public void Invoke (string methodName, float time) {
			Engine.Invoke (this, methodName, time);
		}
	}
}
