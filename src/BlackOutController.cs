/*
 * One full-screen Image, stored as the static instance in Awake, fades to opaque black, runs a
 * callback, then fades back out. isBlackOuting stays true for that whole span. ToBlack must be
 * called before FromBlack, and its callback runs only after the fade to black completes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// シーン移行・部屋移動の暗転。Initializer が常駐させる Prefabs/BlackOut にアタッチする
/// </summary>
public class BlackOutController : MonoBehaviour {

	//　暗転を始めてから明けきるまで true
	public static bool isBlackOuting = false;

	private static BlackOutController instance;

	public Image image;
	private float fadeTime = 0.25f;

	void Awake () {
		instance = this;
		isBlackOuting = false;
		image.color = new Color (0, 0, 0, 0);
	}

	//　暗転し、暗くなったら処理を行う
	public static void ToBlack (Action action) {
		isBlackOuting = true;
		instance.image.gameObject.SetActive (true);
		instance.image.DOFade (1, instance.fadeTime).OnComplete (() => action ());
	}

	//　暗転から戻す
	public static void FromBlack () {
		instance.image.DOFade (0, instance.fadeTime).OnComplete (() => {
			instance.image.gameObject.SetActive (false);
			isBlackOuting = false;
		});
	}
}
