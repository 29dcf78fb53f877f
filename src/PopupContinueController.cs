/*
 * Yes plays the tap sound, wipes all saved PlayerPrefs, then fades into MangaScene.
 */
using UnityEngine;

/// <summary>
/// プレイ済みでスタートした時のポップアップ：はいで最初から、いいえで閉じる
/// </summary>
public class PopupContinueController : PopupController {

	//　保存した進行を消して、オープニングの漫画から
	public void OnClickYes () {
		Sound.PlaySE ("pyoko", 1.0f);
		PlayerPrefs.DeleteAll ();
		ChangeScene ("MangaScene");
	}
}
