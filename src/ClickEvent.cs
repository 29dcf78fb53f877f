/*
 * Attaches pointer handlers to a GameObject through its EventTrigger, adding that component if it
 * is missing. Each call appends a new entry, so registering twice on the same object runs the
 * action twice per tap. A handler first plays the tap sound unless canSound is false. It then runs
 * the action at once, or after delay seconds through a coroutine.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// オブジェクトのタップ（クリック・押下・離す）に処理を登録する
/// </summary>
public class ClickEvent {

	public static void SetOnClickEvent (GameObject obj, UnityAction action, bool canSound = true, float delay = 0) {
		AddEvent (obj, EventTriggerType.PointerClick, action, canSound, delay);
	}

	public static void SetOnPressEvent (GameObject obj, UnityAction action, bool canSound = true, float delay = 0) {
		AddEvent (obj, EventTriggerType.PointerDown, action, canSound, delay);
	}

	public static void SetOnReleaseEvent (GameObject obj, UnityAction action, bool canSound = true, float delay = 0) {
		AddEvent (obj, EventTriggerType.PointerUp, action, canSound, delay);
	}

	private static void AddEvent (GameObject obj, EventTriggerType type, UnityAction action, bool canSound, float delay) {
		EventTrigger trigger = obj.GetComponent<EventTrigger> ();
		if (trigger == null) {
			trigger = obj.AddComponent<EventTrigger> ();
		}
		EventTrigger.Entry entry = new EventTrigger.Entry ();
		entry.eventID = type;
		entry.callback.AddListener ((data) => {
			//　タップ音
			if (canSound) {
				Sound.PlaySE ("pyoko", 1.0f);
			}
			//　待ち時間があれば待ってから処理
			if (delay > 0) {
				// The coroutine runs on the trigger, so destroying or deactivating the object
				// before the delay ends drops the action.
				trigger.StartCoroutine (DelayAction (action, delay));
			} else {
				action ();
			}
		});
		trigger.triggers.Add (entry);
	}

	private static IEnumerator DelayAction (UnityAction action, float delay) {
		yield return new WaitForSeconds (delay);
		action ();
	}
}
