// Stand-in for the Unity engine's player loop (not Unity itself): frames, script messages in
// Unity's order, coroutines, Invoke, deferred Destroy, scene loading, taps, and the lines that tell
// what a person would see and hear. The host (examples/Player, or a test) drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Coroutine {
		internal readonly MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator> ();
		internal float waitUntil;
		internal int readyFrame;
		internal Coroutine waitFor;
		internal bool done;

		internal Coroutine (MonoBehaviour owner, IEnumerator routine) {
			this.owner = owner;
			stack.Push (routine);
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Engine {
		public const float FrameTime = 1f / 60f;

		/// <summary>Every line written so far; tests read it.</summary>
		public static readonly List<string> Lines = new List<string> ();
		/// <summary>Also write each line to standard output (the Player does).</summary>
		public static bool Echo;

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly List<Behaviour> behaviours = new List<Behaviour> ();
		static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)> ();
		static readonly List<Object> destroyQueue = new List<Object> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		internal static Assembly scripts;
		static string pendingScene;
		internal static int frame;
		internal static float time;

		/// <summary>Starts the engine afresh with the game's scripts, the PlayerPrefs file
		/// (null keeps them in memory) and the boot scene.</summary>
		public static void Start (Assembly gameScripts, string prefsFile = null) {
			foreach (GameObject go in objects.ToList ()) {
				go.destroyed = true;
			}
			objects.Clear ();
			behaviours.Clear ();
			coroutines.Clear ();
			invokes.Clear ();
			destroyQueue.Clear ();
			Lines.Clear ();
			DG.Tweening.DOTween.Clear ();
			IronSource.Reset ();
			Resources.Clear ();
			scripts = gameScripts;
			frame = 0;
			time = 0;
			Time.timeScale = 1f;
			PlayerPrefs.Open (prefsFile);
			LoadScene ("BootScene");
		}

		public static void Output (string line) {
			Lines.Add (line);
			if (Echo) {
				Console.WriteLine (line);
			}
		}

		public static void Error (string text) {
			Output ("error " + text);
		}

		/// <summary>Runs one frame: Start, Update, coroutines, Invoke, tweens, then the end of the
		/// frame (destroys, scene load).</summary>
		public static void Frame () {
			frame++;
			Time.deltaTime = FrameTime * Time.timeScale;
			time += Time.deltaTime;

			List<Behaviour> pending;
			while ((pending = behaviours.Where (b => b.enabledState && !b.started).ToList ()).Count > 0) {
				foreach (Behaviour b in pending) {
					if (b.enabledState && !b.started) {
						b.started = true;
						Send (b, "Start");
					}
				}
			}
			foreach (Behaviour b in behaviours.ToList ()) {
				if (b.enabledState && b.started) {
					Send (b, "Update");
				}
			}
			foreach (Coroutine c in coroutines.ToList ()) {
				if (!c.done && frame >= c.readyFrame && time >= c.waitUntil - 1e-4f && (c.waitFor == null || c.waitFor.done)) {
					Step (c);
				}
			}
			foreach (var inv in invokes.ToList ()) {
				if (time >= inv.due - 1e-4f) {
					invokes.Remove (inv);
					if (!inv.owner.gameObject.destroyed) {
						Send (inv.owner, inv.method);
					}
				}
			}
			DG.Tweening.DOTween.Update (Time.deltaTime);
			EndOfFrame ();
		}

		public static void Wait (float seconds) {
			int frames = (int)Math.Round (seconds / FrameTime);
			for (int i = 0; i < frames; i++) {
				Frame ();
			}
		}

		/// <summary>Taps the newest active object of that name: its EventTrigger's PointerDown,
		/// PointerUp and PointerClick entries, then its Button, then one frame.</summary>
		public static void Tap (string name) {
			GameObject go = FindNewest (name, true);
			if (go == null) {
				Error ("no active object " + name);
			} else {
				var data = new EventSystems.PointerEventData ();
				foreach (var type in new[] { EventSystems.EventTriggerType.PointerDown, EventSystems.EventTriggerType.PointerUp, EventSystems.EventTriggerType.PointerClick }) {
					foreach (var trigger in go.components.OfType<EventSystems.EventTrigger> ().ToList ()) {
						foreach (var entry in trigger.triggers.Where (e => e.eventID == type).ToList ()) {
							entry.callback.Invoke (data);
						}
					}
				}
				go.GetComponent<UI.Button> ()?.onClick.Invoke ();
			}
			Frame ();
		}

		/// <summary>The app goes to the background and comes back.</summary>
		public static void Pause () {
			foreach (bool paused in new[] { true, false }) {
				foreach (Behaviour b in behaviours.ToList ()) {
					if (b.enabledState) {
						Send (b, "OnApplicationPause", paused);
					}
				}
			}
		}

		/// <summary>What an object shows: on or off, its text, its sprite and its position.</summary>
		public static string Show (string name) {
			GameObject go = FindNewest (name, false);
			if (go == null) {
				return name + " off";
			}
			string line = name + (go.activeInHierarchy ? " on" : " off");
			var text = go.GetComponent<TMPro.TextMeshProUGUI> ();
			if (text != null) {
				line += " text=" + text.text;
			}
			Sprite sprite = go.GetComponent<UI.Image> ()?.sprite ?? go.GetComponent<SpriteRenderer> ()?.sprite;
			if (sprite != null) {
				line += " sprite=" + sprite.name;
			}
			Vector3 p = go.transform.localPosition;
			return line + " at=" + Number (p.x) + "," + Number (p.y) + "," + Number (p.z);
		}

		static string Number (float value) {
			return value.ToString ("0.###", CultureInfo.InvariantCulture);
		}

		/// <summary>The newest object of that name (the one drawn in front), active ones only or
		/// inactive ones too. A name may be led by its parents' names: "Hint_3/ListName".</summary>
		public static GameObject FindNewest (string name, bool activeOnly) {
			for (int i = objects.Count - 1; i >= 0; i--) {
				GameObject go = objects[i];
				if (IsNamed (go, name) && !go.destroyed && (!activeOnly || go.activeInHierarchy)) {
					return go;
				}
			}
			return null;
		}

		static bool IsNamed (GameObject go, string path) {
			int slash = path.LastIndexOf ('/');
			if (slash < 0) {
				return go.name == path;
			}
			Transform parent = go.transform.parent;
			return go.name == path.Substring (slash + 1) && parent != null && IsNamed (parent.gameObject, path.Substring (0, slash));
		}

		internal static void Register (GameObject go) {
			objects.Add (go);
		}

		internal static void LoadSceneLater (string sceneName) {
			pendingScene = sceneName;
		}

		static void EndOfFrame () {
			while (destroyQueue.Count > 0) {
				Object obj = destroyQueue[0];
				destroyQueue.RemoveAt (0);
				if (obj is GameObject go) {
					DestroyNow (go);
				} else if (obj is Component c && !c.gameObject.destroyed) {
					if (c is Behaviour b && b.enabledState) {
						b.enabledState = false;
						Send (b, "OnDisable");
					}
					c.gameObject.components.Remove (c);
					behaviours.Remove (c as Behaviour);
				}
			}
			if (pendingScene != null) {
				string sceneName = pendingScene;
				pendingScene = null;
				LoadScene (sceneName);
			}
		}

		static void LoadScene (string sceneName) {
			foreach (GameObject go in objects.Where (o => o.transform.parent == null && !o.persistent).ToList ()) {
				DestroyNow (go);
			}
			foreach (GameObject root in Layout.Build (Layout.Read ("Scenes", sceneName), false)) {
				Activate (root);
			}
			Output ("scene " + sceneName);
		}

		internal static void QueueDestroy (Object obj) {
			if (obj != null && !destroyQueue.Contains (obj)) {
				destroyQueue.Add (obj);
			}
		}

		static void DestroyNow (GameObject go) {
			if (go.destroyed) {
				return;
			}
			if (go.activeInHierarchy) {
				Deactivate (go);
			}
			go.transform.SetParent (null, false);
			MarkDestroyed (go);
		}

		static void MarkDestroyed (GameObject go) {
			go.destroyed = true;
			objects.Remove (go);
			foreach (Component c in go.components) {
				behaviours.Remove (c as Behaviour);
				coroutines.RemoveAll (r => r.owner == c);
				invokes.RemoveAll (i => i.owner == c);
			}
			foreach (Transform child in go.transform.children) {
				MarkDestroyed (child.gameObject);
			}
		}

		/// <summary>Wakes or puts to sleep the scripts of an object whose activeInHierarchy has
		/// changed from what it was.</summary>
		internal static void Follow (GameObject go, bool was) {
			if (!was && go.activeInHierarchy) {
				Activate (go);
			} else if (was && !go.activeInHierarchy) {
				Deactivate (go);
			}
		}

		/// <summary>Awake (once) and OnEnable for the scripts of an object that has just become
		/// active in the hierarchy, and of its active children.</summary>
		internal static void Activate (GameObject go) {
			if (!go.activeInHierarchy) {
				return;
			}
			foreach (Component c in go.components.ToList ()) {
				Enable (c);
			}
			foreach (Transform child in go.transform.children.ToList ()) {
				Activate (child.gameObject);
			}
		}

		internal static void Enable (Component c) {
			if (c is Behaviour b && !b.enabledState && c.gameObject.activeInHierarchy) {
				if (!behaviours.Contains (b)) {
					behaviours.Add (b);
				}
				if (!b.awoken) {
					b.awoken = true;
					Send (b, "Awake");
				}
				b.enabledState = true;
				Send (b, "OnEnable");
			}
		}

		internal static void Deactivate (GameObject go) {
			foreach (Component c in go.components.ToList ()) {
				if (c is Behaviour b && b.enabledState) {
					b.enabledState = false;
					StopCoroutines (b);
					Send (b, "OnDisable");
				}
			}
			foreach (Transform child in go.transform.children.ToList ()) {
				if (child.gameObject.active) {
					Deactivate (child.gameObject);
				}
			}
		}

		/// <summary>Calls a script's message method, public or not, if it has one; an exception is
		/// written out as an error line, as Unity logs it.</summary>
		internal static bool Send (Behaviour b, string message, params object[] args) {
			MethodInfo method = FindMethod (b.GetType (), message);
			if (method == null) {
				return false;
			}
			try {
				method.Invoke (b, method.GetParameters ().Length == args.Length ? args : new object[method.GetParameters ().Length]);
			} catch (TargetInvocationException e) {
				Report (e.InnerException);
			}
			return true;
		}

		internal static void Report (Exception e) {
			Error (e.GetType ().Name + ": " + e.Message);
		}

		static MethodInfo FindMethod (Type type, string name) {
			if (!methods.TryGetValue ((type, name), out MethodInfo method)) {
				for (Type t = type; t != null && t != typeof (MonoBehaviour) && method == null; t = t.BaseType) {
					method = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault (m => m.Name == name && m.GetParameters ().Length <= 1);
				}
				methods[(type, name)] = method;
			}
			return method;
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine) {
			Coroutine c = new Coroutine (owner, routine);
			coroutines.Add (c);
			Step (c);
			return c;
		}

		internal static void StopCoroutines (Behaviour owner) {
			coroutines.RemoveAll (r => r.owner == owner);
		}

		/// <summary>Runs a coroutine to its next yield and sets what it waits for.</summary>
		static void Step (Coroutine c) {
			c.waitFor = null;
			c.waitUntil = 0;
			c.readyFrame = frame + 1;
			while (c.stack.Count > 0) {
				IEnumerator top = c.stack.Peek ();
				bool more;
				try {
					more = top.MoveNext ();
				} catch (Exception e) {
					Report (e);
					break;
				}
				if (!more) {
					c.stack.Pop ();
					continue;
				}
				switch (top.Current) {
				case WaitForSeconds wait:
					c.waitUntil = time + wait.seconds;
					return;
				case Coroutine other:
					c.waitFor = other;
					return;
				case IEnumerator nested:
					c.stack.Push (nested);
					continue;
				default:
					return;
				}
			}
			c.done = true;
			coroutines.Remove (c);
		}

		internal static void Invoke (MonoBehaviour owner, string method, float delay) {
			invokes.Add ((owner, method, time + delay));
		}

		/// <summary>A deep copy of an object tree; references inside the copied tree point into the
		/// copy. Runtime listeners are not copied, as in Unity.</summary>
		internal static GameObject Clone (GameObject original) {
			var map = new Dictionary<Object, Object> ();
			GameObject copy = CloneTree (original, map, true);
			foreach (var pair in map.ToList ()) {
				if (pair.Key is Component src) {
					Layout.CopyFields (src, (Component)pair.Value, map);
				}
			}
			copy.active = original.active;
			Activate (copy);
			return copy;
		}

		static GameObject CloneTree (GameObject original, Dictionary<Object, Object> map, bool root) {
			GameObject copy = new GameObject (root ? original.name + "(Clone)" : original.name);
			// The copy's root stays off until its fields are bound.
			copy.active = !root && original.active;
			map[original] = copy;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.eulerAngles = original.transform.eulerAngles;
			map[original.transform] = copy.transform;
			foreach (Component c in original.components.Skip (1)) {
				Component cc = (Component)Activator.CreateInstance (c.GetType ());
				cc.gameObject = copy;
				copy.components.Add (cc);
				map[c] = cc;
			}
			foreach (Transform child in original.transform.children) {
				GameObject childCopy = CloneTree (child.gameObject, map, false);
				childCopy.transform.SetParent (copy.transform, false);
			}
			return copy;
		}
	}
}
