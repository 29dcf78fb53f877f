// Stand-in for UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems and
// UnityEngine.SceneManagement (not Unity itself): only the members the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events {

	public delegate void UnityAction ();

	public delegate void UnityAction<T0> (T0 arg0);

	public abstract class UnityEventBase {
		/// <summary>Listeners wired in the layout, as in Unity's inspector: a method of a component.</summary>
		internal List<(Component target, string method)> persistent = new List<(Component, string)> ();

		internal void AddPersistentListener (Component target, string method) {
			persistent.Add ((target, method));
		}

		protected void InvokePersistent () {
			foreach (var (target, method) in persistent.ToList ()) {
				try {
					target.GetType ().GetMethod (method).Invoke (target, null);
				} catch (System.Reflection.TargetInvocationException e) {
					Engine.Report (e.InnerException);
				}
			}
		}

		protected static void Call (Action action) {
			try {
				action ();
			} catch (Exception e) {
				Engine.Report (e);
			}
		}

		/// <summary>A copy with the persistent listeners only, pointed into the copied tree.</summary>
		internal UnityEventBase CopyPersistent (Dictionary<Object, Object> map) {
			UnityEventBase copy = (UnityEventBase)Activator.CreateInstance (GetType ());
			copy.persistent = persistent.Select (p => ((Component)(map.TryGetValue (p.target, out Object m) ? m : p.target), p.method)).ToList ();
			return copy;
		}
	}

	public class UnityEvent : UnityEventBase {
		readonly List<UnityAction> listeners = new List<UnityAction> ();

		public void AddListener (UnityAction call) {
			listeners.Add (call);
		}

		public void Invoke () {
			InvokePersistent ();
			foreach (UnityAction call in listeners.ToList ()) {
				Call (() => call ());
			}
		}
	}

	public class UnityEvent<T0> : UnityEventBase {
		readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>> ();

		public void AddListener (UnityAction<T0> call) {
			listeners.Add (call);
		}

		public void Invoke (T0 arg0) {
			InvokePersistent ();
			foreach (UnityAction<T0> call in listeners.ToList ()) {
				Call (() => call (arg0));
			}
		}
	}
}

namespace UnityEngine.UI {

	public class Image : MonoBehaviour {
		public Sprite sprite;
		public Color color = Color.white;

		/// <summary>
		/// Does nothing in this stub, while Unity's SetNativeSize resizes the RectTransform to the
		/// sprite's pixel size.
		/// </summary>
		public void SetNativeSize () {
		}
	}

	public class Button : MonoBehaviour {
		public class ButtonClickedEvent : UnityEvent {
		}

		public ButtonClickedEvent onClick = new ButtonClickedEvent ();
	}
}

namespace UnityEngine.EventSystems {

	public enum EventTriggerType {
		PointerEnter,
		PointerExit,
		PointerDown,
		PointerUp,
		PointerClick
	}

	public class BaseEventData {
	}

	public class PointerEventData : BaseEventData {
	}

	public class EventTrigger : MonoBehaviour {
		public class TriggerEvent : UnityEvent<BaseEventData> {
		}

		public class Entry {
			public EventTriggerType eventID = EventTriggerType.PointerClick;
			public TriggerEvent callback = new TriggerEvent ();
		}

		public List<Entry> triggers = new List<Entry> ();
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {
		/// <summary>Loads at the end of the frame: every object not kept by DontDestroyOnLoad goes.</summary>
		public static void LoadScene (string sceneName) {
			Engine.LoadSceneLater (sceneName);
		}
	}
}
