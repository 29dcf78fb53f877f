/*
 * Runs the screen shown before a rewarded movie. On entry it stops all sound, plays a thinking
 * sound effect, swaps in overseas images and hides the banner. OK shows the movie when IronSource
 * reports one ready, and otherwise opens a no-movie popup. Update waits for
 * AdController.watchMovie, then goes to GameOverScene and clears the flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MovieAdBeforeManager : LayoutController {

	// ポップアップ
	public GameObject popup;
	private AtlasSprite atlasSprite;

	private Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();

	public override IEnumerator OnActiveLayout () {

		//　リンクしているものを参照
		ObjectController.GetAllGameObject (GameObject.Find ("CanvasMovieAdBefore"));
		GO = ObjectController.ObjectGO;

		//　序盤用の考え中SEを再生する
		Sound.StopAllSound ();
		Sound.PlaySE("Thinking", 1.0f);

		//　海外表記用
		if (Initializer.language != "Japanese") {
			atlasSprite = new AtlasSprite ("Images/Overseas/Manga2_Texture_OverSeas");
			SetImageOverseas ();
		}

		// 広告を消す
		AdController.HideAdXBottomBanner ();

		yield return null;
	}

	// 海外用
	private void SetImageOverseas () {
		GO["MovieAdBeforeFukidashi"].GetComponent<Image>().sprite = atlasSprite.GetSprite("MovieAdBeforeFukidashi");
		// Resizes the image to the pixel size of the overseas sprite, which can differ from the
		// Japanese one.
		GO["MovieAdBeforeFukidashi"].GetComponent<Image>().SetNativeSize ();
		GO["MovieAdBeforeText"].GetComponent<Image>().sprite = atlasSprite.GetSprite("MovieAdBeforeText");
		GO["MovieAdBeforeText"].GetComponent<Image>().SetNativeSize ();
	}

	private void Update () {
		// Movieを見る以外はスキップする
		if (!AdController.watchMovie) {
			return;
		}
		// 動画視聴後の処理
		MovieFinishAction ();
	}

	// Movie視聴後の処理
	private void MovieFinishAction () {
		ChangeScene ("GameOverScene");
		// Clearing the flag keeps Update from reacting again to the same movie.
		AdController.watchMovie = false;
	}

	// 視聴前のOkボタン
	public void OnClickButtonOk () {
		Sound.PlaySE("pyoko", 1.0f);
		if (IronSource.Agent.isRewardedVideoAvailable ()) {
			AdController.ShowMovieAd ();
		} else {
			OpenPopupNoMovie ();
		}
	}

	// Movieがないとき
	private void OpenPopupNoMovie () {
		GameObject clone = (GameObject)Instantiate (Resources.Load ("Prefabs/Popup/Popup_NoMovie"));
		clone.transform.SetParent (popup.transform, false);
	}
}
