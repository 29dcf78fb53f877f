/*
 * Gives a button a press-and-release feel: when actionType is 0, pressing plays a sound and tweens
 * it smaller, and releasing tweens it back to scale.
 */
using UnityEngine;
using DG.Tweening;

public class ButtonAction : MonoBehaviour {

	public int actionType;
	public float scale;

	// Use this for initialization
	void Awake () {
		if (actionType == 0) {
			ActionType ();
		}
	}

	void ActionType () {
		// The pressed size is a fixed 10 units below scale, so a scale of 100 shrinks to 90.
		float smallScale = scale - 10;
        ClickEvent.SetOnPressEvent(gameObject, delegate ()
        {
			Sound.PlaySE("pyoko", 1.0f);
			gameObject.transform.DOScale(new Vector3(smallScale, smallScale, 1.0f), 0.2f);
		});
        ClickEvent.SetOnReleaseEvent(gameObject, delegate ()
        {
			gameObject.transform.DOScale(new Vector3(scale, scale, 1.0f), 0.2f);
		});
	}
}
