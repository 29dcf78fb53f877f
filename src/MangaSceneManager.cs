/*
 * Shows an opening or an ending comic, chosen by the saved GameClear flag. OnActiveLayout wires
 * the Next and Return buttons, stores the chosen strip's transform in moveTF and resets it and
 * clickCount. Each press changes clickCount by one and tweens the strip to moveDistance ×
 * clickCount. Pressing Next past the last page changes the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class MangaSceneManager : LayoutController {
	
	public Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();

	private AtlasSprite atlasSprite1;
	private AtlasSprite atlasSprite2;
	/// <summary>
	/// Either "Opening" or "Ending". It picks both the strip and the page limit in
	/// OnClickButtonNext.
	/// </summary>
	public string status;
	private Transform moveTF;
	private int clickCount;
	private float movePosition;
	/// <summary>
	/// Offset per page. It is negative, so advancing slides the strip to the left.
	/// </summary>
	private float moveDistance = -1000.0f;

	public override IEnumerator OnActiveLayout () {
		//　リンクしているものを参照
		ObjectController.GetAllGameObject (GameObject.Find ("CanvasManga"));
		GO = ObjectController.ObjectGO;

		//　BGM再生
		Sound.PlayBGM("manga", 1.0f);

		//　海外表記用
		if (Initializer.language != "Japanese") {
			atlasSprite1 = new AtlasSprite ("Images/Overseas/Manga1_Texture_OverSeas");
			atlasSprite2 = new AtlasSprite ("Images/Overseas/Manga2_Texture_OverSeas");
			SetImageOverseas ();
		}

        //　次へボタン
        ClickEvent.SetOnClickEvent(GO["ButtonNext"], delegate ()
        {
            OnClickButtonNext();
        });

        //　戻るボタン
        ClickEvent.SetOnClickEvent(GO["ButtonReturn"], delegate ()
        {
            OnClickButtonReturn();
        });

		//　ゲームクリア時：Ending
		if (UserData.GetFlag ("GameClear")) {
			status = "Ending";
		}
		//　未クリア時：Opening
		else {
			status = "Opening";
		}

		//　Opening, Endingのオブジェクトを参照
		if (status == "Opening") {
			GO ["Opening"].SetActive (true);
			moveTF = GO ["Opening"].transform;
			GO ["Ending"].SetActive (false);
		} else if (status == "Ending") {
			GO ["Opening"].SetActive (false);
			GO ["Ending"].SetActive (true);
			moveTF = GO ["Ending"].transform;
		}
		// Starting from the origin makes page 0 show even if the strip was left elsewhere.
		moveTF.localPosition = new Vector3 (0,0,0);

		//　クリック回数をリセット
		clickCount = 0;

		//　戻るボタンの描写を設定
		SetButtonReturn ();

		//　広告を消す
		AdController.HideAdXBottomBanner ();

		yield return null;
	}

	// 海外用
	private void SetImageOverseas () {
		// The overseas art has 6 opening pages and 2 ending pages, matching the limits in
		// OnClickButtonNext.
		for (int i = 1; i <= 6; i++) {
			GO ["OpeningManga_" + i].GetComponent<SpriteRenderer> ().sprite = atlasSprite1.GetSprite ("OpeningManga_" + i);
		}
		for (int i = 1; i <= 2; i++) {
			GO ["EndingManga_" + i].GetComponent<SpriteRenderer> ().sprite = atlasSprite2.GetSprite ("EndingManga_" + i);
		}
		GO ["ButtonNext"].GetComponent<SpriteRenderer> ().sprite = atlasSprite1.GetSprite ("ButtonNext");
		GO ["ButtonReturn"].GetComponent<SpriteRenderer> ().sprite = atlasSprite2.GetSprite ("ButtonReturn");
	}
	
	public void OnClickButtonNext () {
		Sound.PlaySE("pyoko", 1.0f);
		//　最後の漫画で「次へ」を押したらゲーム画面に遷移する
		if (status == "Opening") {
			// The opening uses clickCount 0 to 5, which is 6 pages, so Next on the sixth page
			// loads GameScene. The ending uses 0 to 1 and then loads ClearScene.
			if (clickCount >= 5) {
				ChangeScene ("GameScene");
				return;
			}
		} else if (status == "Ending") {
			if (clickCount >= 1) {
				ChangeScene ("ClearScene");
				return;
			}
		}
		clickCount++;
		// For example, clickCount 3 gives x = -3000.
		movePosition = moveDistance * clickCount;
		moveTF.DOLocalMove(new Vector3 (movePosition, 0, 0), 0.5f);	
		SetButtonReturn ();
	}
	
	public void OnClickButtonReturn () {
		Sound.PlaySE("pyoko", 1.0f);
		//　最初の漫画ではボタンが反応しない
		if (clickCount == 0) {
			return;
		}
		clickCount--;
		movePosition = moveDistance * clickCount;
		moveTF.DOLocalMove(new Vector3 (movePosition, 0, 0), 0.5f);	
		SetButtonReturn ();
	}
	
	private void SetButtonReturn () {
		// Return is hidden on the first page and shown on every later page.
		if (clickCount == 0) {
			GO ["ButtonReturn"].SetActive (false);
		} else {
			GO ["ButtonReturn"].SetActive (true);
		}	
	}
}
