/*
 * Base for screens and popups: Start launches the overridable OnActiveLayout coroutine.
 * ChangeScene fades to black, loads the scene, then starts fading back.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 画面・部屋・詳細・ポップアップの基底クラス。オブジェクトの開始時に OnActiveLayout をコルーチンで実行する
/// </summary>
public class LayoutController : MonoBehaviour {

	void Start () {
		StartCoroutine (OnActiveLayout ());
	}

	//　継承先で画面を初期化する
	public virtual IEnumerator OnActiveLayout () {
		yield break;
	}

	//　暗転してシーンを移行する
	public static void ChangeScene (string sceneName) {
		BlackOutController.ToBlack (() => {
			SceneManager.LoadScene (sceneName);
			BlackOutController.FromBlack ();
		});
	}
}
