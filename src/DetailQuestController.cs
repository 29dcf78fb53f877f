/*
 * Runs a 15-panel toggle puzzle shown as a detail view. Activation wires the close, stopper, panel
 * and OK taps, whitens every panel, then syncs visuals with the saved flags. Each panel tap flips
 * its entry in answer and its sprite. OK compares answer with correctAnswer: a full match sets
 * R9ButtonQuestClear, which swaps the closed object for the open one, while any mismatch shows a
 * failure text and resets the panels.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// DetailQuestControler
/// </summary>

public class DetailQuestController : LayoutController
{
	static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();

	AtlasSprite atlasSprite;

	/// <summary>
	/// Index 0 is never set by a tap, so only indices 1 to 15 map to panels. correctAnswer holds
	/// true at 2, 9, 13 and 14, so exactly those four panels must be black to pass.
	/// </summary>
	bool[] answer = new bool[16];
	bool[] correctAnswer = new bool[] { false, false, true, false, false, false, false, false, false, true, false, false, false, true, true ,false};

	bool isEpual = true;

	// LayoutController継承メソッド
	public override IEnumerator OnActiveLayout()
	{
		UserData.isDetail = true;
		ObjectController.GetAllGameObject(this.gameObject);
		roomGO = ObjectController.ObjectGO;
		atlasSprite = new AtlasSprite("Images/Room9_Texture");
		GameManager.gameManager.SetArrow();

		ClickEvent.SetOnClickEvent(roomGO["ButtonBatsu"], () =>
		{
			GameManager.gameManager.HideDetail();
		});
		ClickEvent.SetOnClickEvent(roomGO["Stopper"], () =>
		{
			GetItemStopper();
		});

		for (int i = 1; i <= 15; i++)
		{
			// Copied per iteration so each lambda captures its own panel number rather than the
			// shared loop variable.
			int i_Copy = i;
			ClickEvent.SetOnClickEvent(roomGO["Button_" + i_Copy], () =>
			{
				OnClickPanel(i_Copy);
			},true);
		}
		ClickEvent.SetOnClickEvent(roomGO["ButtonOk"], () =>
		{
			AnswerCheck();
		});

		Reset();
		ChangeImagesByFlag();
		yield return null;
	}

	// フラグで画像を変更
	void ChangeImagesByFlag()
	{
		// タップで開けるオブジェを切り替え
		if (UserData.GetFlag("R9ButtonQuestClear"))
		{
			roomGO["CloseObject"].SetActive(false);
			roomGO["OpenObject"].SetActive(true);
		}

		// ストッパーゲット
		if (UserData.GetFlag("GetItemStopper")) { roomGO["Stopper"].SetActive(false); }
	}

	// Stopper取得
	void GetItemStopper()
	{
		// GetItem returns false when the bag is full, so the stopper stays in place and its flag
		// stays unset.
		if (!GameManager.gameManager.GetItem(12)) return;
		UserData.SetFlag("GetItemStopper",true);
		GameManager.gameManager.ShowTapText("GetItemStopper");
		ChangeImagesByFlag();
	}

	// リセット
	void Reset()
	{
		for (int i = 1; i <= answer.Length - 1; i++)
		{
			answer[i] = false;
			roomGO["Button_" + i].GetComponent<SpriteRenderer>().sprite = atlasSprite.GetSprite("Quest_ButtonWhite");
		}
		isEpual = true;
	}

	// パネルをタップしたときの処理
	void OnClickPanel(int buttonNumber)
	{
		Sound.PlaySE("pyoko");

		if (!answer[buttonNumber])
		{
			answer[buttonNumber] = true;
			roomGO["Button_" + buttonNumber].GetComponent<SpriteRenderer>().sprite = atlasSprite.GetSprite("Quest_ButtonBlack");
		}
		else
		{
			answer[buttonNumber] = false;
			roomGO["Button_" + buttonNumber].GetComponent<SpriteRenderer>().sprite = atlasSprite.GetSprite("Quest_ButtonWhite");
		}
	}

	// 解答チェック処理
	void AnswerCheck()
	{
		for (int i = 0; i <= answer.Length - 1; i++)
		{
			if (!correctAnswer[i].Equals(answer[i]))
			{
				isEpual = false;
				break;
			}
		}

		if (!isEpual)
		{
			GameManager.gameManager.ShowTapText("R9ButtonQuestFailure");
			Reset();
		}
		else
		{
			UserData.SetFlag("R9ButtonQuestClear",true);
			GameManager.gameManager.ShowTapText("R9ButtonQuestClear");
			ChangeImagesByFlag();
		}
	}
}
