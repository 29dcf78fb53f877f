/*
 * Sets up room 9. Activation clears the GameOver and GameClear flags, records the visit so that
 * GameManager later starts play here, maps the room's children, may swap in overseas art, hides
 * the side arrows and wires four taps. Both quest objects open the Quest detail, and the barrel is
 * picked up as item 13. Tapping the river with item 13 or 14 selected sets GameOver or GameClear,
 * which shows the cat animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Room9Controler
/// </summary>

public class Room9Controller : LayoutController
{
	static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();

	AtlasSprite atlasSprite;

	// LayoutController継承メソッド
	public override IEnumerator OnActiveLayout()
	{
		// Because both flags are cleared here, the ChangeImagesByFlag call at load never activates
		// the cat; only a river tap during this visit can.
		UserData.SetFlag("GameOver",false);
		UserData.SetFlag("GameClear",false);
		UserData.SetFlag("VisitRoom9",true);

		ObjectController.GetAllGameObject(this.gameObject);
		roomGO = ObjectController.ObjectGO;

		if (Initializer.language != "Japanese")
		{
			atlasSprite = new AtlasSprite("Images/Overseas/Title_Texture_Overseas");
			SetImageOverseas();
		}

		GameManager.gameManager.SetArrow("N");

		ClickEvent.SetOnClickEvent(roomGO["Quest1"], () =>
		{
			GameManager.gameManager.ShowDetail("Quest");
		}, true);
		ClickEvent.SetOnClickEvent(roomGO["Quest2"], () =>
		{
			GameManager.gameManager.ShowDetail("Quest");
		}, true);
		ClickEvent.SetOnClickEvent(roomGO["Barrel"], () =>
		{
			GetItemBarrel();
		}, true);
		ClickEvent.SetOnClickEvent(roomGO["River"], () =>
		{
			UseItemBarrel();
		}, true);

		ChangeImagesByFlag();
		yield return null;
	}

	// 海外組背景を設定
	void SetImageOverseas()
	{
		roomGO["GameOverImage"].GetComponent<SpriteRenderer>().sprite = atlasSprite.GetSprite("GameOverImage");
	}

	// フラグで画像を変更
	void ChangeImagesByFlag()
	{
		if (UserData.GetFlag("GetItemBarrel")) { roomGO["Barrel"].SetActive(false); }
		if (UserData.GetFlag("R9ButtonQuestClear"))
		{
			roomGO["Quest1"].SetActive(false);
			roomGO["Quest2"].SetActive(true);
		}

		//ネコ表示
		if (UserData.GetFlag("GameOver") || UserData.GetFlag("GameClear")) { roomGO["CatAnimation"].SetActive(true); }
	}

	// Barrel取得
	void GetItemBarrel()
	{
		if (!GameManager.gameManager.GetItem(13)) return;
		UserData.SetFlag("GetItemBarrel", true);
		GameManager.gameManager.ShowTapText("OnlySEItemGet");

		ChangeImagesByFlag();
	}

	// Barrel使用
	void UseItemBarrel()
	{
		// Any other selection, including none, sets neither flag.
		if(UserData.selectedItem == 13) { UserData.SetFlag("GameOver", true); }
		else if (UserData.selectedItem == 14) { UserData.SetFlag("GameClear", true); }
		ChangeImagesByFlag();
	}

}
