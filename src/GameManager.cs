/*
 * Runs the game scene. Activation publishes this instance in the static gameManager, starts the
 * music, maps the CanvasUI children, wires the item-bag buttons, builds the starting room and may
 * show ads. Rooms, details and popups are prefabs parented under room, detail and popup, and each
 * is cleared by destroying its children. The bag is UserData slots 1 to 6, where 0 means empty,
 * and UserData.selectedItem holds the chosen item; each change ends in SetItemBagImage.
 * isPushReload debounces arrow taps until Update clears it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// ゲームマネージャー
/// </summary>
public class GameManager : LayoutController
{
	/// <summary>
	/// Null until OnActiveLayout runs; room and detail controllers call through it from their own
	/// activation.
	/// </summary>
	public static GameManager gameManager = null;
	public Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();

	public GameObject room;
	public GameObject detail;
	public GameObject popup;

	public Button[] itemButton;
	public ItemSetting itemSetting;
	private ItemSettingBase itemData;

	public TapTextSetting tapTextSetting;
	public TapTextSettingBase tapTextData;
	private TextMeshProUGUI tapTM;


	// クリックボタンの制御関係
	private float pastTime = 0.7f;
	public static bool isPushReload = false;

	// 9ルート専用
	public int popItemNumber;

	//アイテムの所持数最大値
	private int maxItemCount = 6;

	// LayoutController継承メソッド
	public override System.Collections.IEnumerator OnActiveLayout()
	{
		gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();

		//ゲーム中フラグONに
		UserData.SetFlag("GameStart", true);
		//詳細は閉じた状態で始まる
		UserData.isDetail = false;

		Sound.StopAllSound();
		Sound.PlayBGM("game");

		ObjectController.GetAllGameObject(GameObject.Find("CanvasUI"));
		GO = ObjectController.ObjectGO;

		tapTM = GO["Text"].GetComponent<TextMeshProUGUI>();

		//クリックイベントをボタンにAdd
		for (int i = 1; i <= maxItemCount; i++) {
			AddButtonEvent(itemButton[i],i);
		}

		//チュートリアル
		if (!UserData.GetFlag("TutorialFinish")) OpenPopupTutorial();


		FirstRoom();

		SetRoom();

		SetItemBagImage();

		// Each time the hint counter is exactly 5 on entering the game, an interstitial is shown
		// and the counter restarts at 0.
		if (UserData.GetInt("showHintCount") == 5)
		{
			AdController.ShowAdXInterstitial(null);
			UserData.SetInt("showHintCount", 0);
		}

		AdController.ShowAdXBottomBanner();

		yield return null;
	}


	void Update()
	{
		if (UserData.GetInt("PausedCount") == 2)
		{
			AdController.ShowAdXInterstitial(null);
			UserData.SetInt("PausedCount", 0);
		}
		if (isPushReload)
		{
			pastTime -= Time.deltaTime;
			// Example: at 60 fps about 42 frames pass before pastTime goes negative and arrow taps
			// are accepted again.
			if (pastTime < 0.0f)
			{
				Debug.Log("押せるよ");
				pastTime = 0.7f;
				isPushReload = false;
			}
		}
	}

	/// <summary>
	/// Room 9 wins over room 6 when both visit flags are set; with neither flag set, play starts in
	/// room 2.
	/// </summary>
	private void FirstRoom()
	{
		//9ルート
		if (UserData.GetFlag("VisitRoom9")) { UserData.nowRoomNumber = 9; } 
		//6ルート
		else if (UserData.GetFlag("VisitRoom6")) { UserData.nowRoomNumber = 6; } 
		//この時点では2
		else { UserData.nowRoomNumber = 2; }
	}

	//部屋生成
	private void SetRoom()
	{
		// The path is built from the room number, so room 3 loads Prefabs/Room3/Room3. Passing
		// false to SetParent keeps the prefab's local layout under room.
		GameObject baseRoom = Instantiate(Resources.Load("Prefabs/Room" + UserData.nowRoomNumber + "/Room" + UserData.nowRoomNumber)) as GameObject;
		baseRoom.transform.SetParent(room.transform, false);
	}

	// 別部屋を表示
	public void ChangeRoom(int _roomNumber)
	{
		// All swapping happens inside the black-out callback so the teardown and rebuild stay
		// hidden. FromBlack is called last to reveal the new room.
		BlackOutController.ToBlack(() =>
		{
			// 子の数を調べて全て削除
			int childCount = room.transform.childCount;
			// Destroy is deferred to the end of the frame, so the children stay in place and index
			// i remains valid throughout the loop.
			for (int i = 0; i < childCount; ++i)
			{
				Transform child = room.transform.GetChild(i);
				Destroy(child.gameObject);
			}
			UserData.nowRoomNumber = _roomNumber;
			SetRoom();
			UserData.selectedItem = 0;
			SetItemBagImage();
			BlackOutController.FromBlack();
		});
	}

	// 詳細を表示
	public void ShowDetail(string _detailName)
	{
		BlackOutController.ToBlack(() =>
		{
			// 子の数を調べて全て削除
			int childCount = detail.transform.childCount;
			for (int i = 0; i < childCount; ++i)
			{
				Transform child = detail.transform.GetChild(i);
				Destroy(child.gameObject);
			}

			GameObject detailPrefab = Instantiate(Resources.Load("Prefabs/Room" + UserData.nowRoomNumber + "/Detail_" + _detailName)) as GameObject;
			detailPrefab.transform.SetParent(detail.transform, false);
			UserData.selectedItem = 0;
			SetItemBagImage();
			BlackOutController.FromBlack();
		});
	}

	// 詳細を非表示
	public void HideDetail()
	{
		// 子の数を調べて全て削除
		int childCount = detail.transform.childCount;
		for (int i = 0; i < childCount; ++i)
		{
			Transform child = detail.transform.GetChild(i);
			Destroy(child.gameObject);
		}

		ChangeRoom(UserData.nowRoomNumber);
		UserData.selectedItem = 0;
		// isDetail must be false before SetArrow below; otherwise SetArrow would show only the
		// down arrow.
		UserData.isDetail = false;
		SetItemBagImage();
		HideTapText();

		// 部屋ごとに矢印表示を設定
		if (UserData.nowRoomNumber == 5 || UserData.nowRoomNumber == 9)
		{
			SetArrow("N");
		}
		else if(UserData.nowRoomNumber == 6)
		{
			SetArrow("R");
		}
		else if (UserData.nowRoomNumber == 8)
		{
			SetArrow("L");
		}
		else
		{
			SetArrow("LR");
		}
	}

	// 矢印表示の設定
	public void SetArrow(string _arrow = "")
	{
		// Outside a detail, the argument picks the side and down buttons, and an unmatched value,
		// including the default empty string, leaves them unchanged. Inside a detail only the down
		// button shows, whatever is passed.
		if (!UserData.isDetail)
		{
			switch (_arrow)
			{
				case "L":
					GO["LeftButton"].SetActive(true);
					GO["RightButton"].SetActive(false);
					GO["DownButton"].SetActive(false);
					break;
				case "R":
					GO["LeftButton"].SetActive(false);
					GO["RightButton"].SetActive(true);
					GO["DownButton"].SetActive(false);
					break;
				case "LR":
					GO["LeftButton"].SetActive(true);
					GO["RightButton"].SetActive(true);
					GO["DownButton"].SetActive(false);
					break;
				case "BL":
					GO["LeftButton"].SetActive(true);
					GO["RightButton"].SetActive(false);
					GO["DownButton"].SetActive(true);
					break;
				case "BR":
					GO["LeftButton"].SetActive(false);
					GO["RightButton"].SetActive(true);
					GO["DownButton"].SetActive(true);
					break;
				case "B":
					GO["LeftButton"].SetActive(false);
					GO["RightButton"].SetActive(false);
					GO["DownButton"].SetActive(true);
					break;
				case "N":
					GO["LeftButton"].SetActive(false);
					GO["RightButton"].SetActive(false);
					GO["DownButton"].SetActive(false);
					break;
			}
		}
		else
		{
			GO["LeftButton"].SetActive(false);
			GO["RightButton"].SetActive(false);
			GO["DownButton"].SetActive(true);
		}

		GO["ArrowButton"].SetActive(true);
	}

	// アイテムゲット（満タンで取れなかったらfalse）
	public bool GetItem(int _itemNumber)
	{
		// A bag already marked full skips the scan, shows the full popup and returns false.
		if (UserData.GetFlag("ItemMax"))
		{
			IsItemMax();
		}
		else
		{
			popItemNumber = _itemNumber;
			// Example: with slots 1 and 2 filled, item 12 goes into slot 3 and the method returns
			// true. With all six filled, the scan reaches slot 6, sets ItemMax and shows the full
			// popup.
			for (int i = 1; i <= maxItemCount; i++)
			{
				// アイテムを持つことができるなら
				if (UserData.GetItemNumber(i) == 0)
				{
					UserData.SetItemNumber(i, _itemNumber);
					OpenPopup();
					SetItemBagImage();

					return true;
				}
				// 最後までアイテム取れなかったらmax
				if (i == maxItemCount)
				{
					UserData.SetFlag("ItemMax", true);
					IsItemMax();
				}
			}
		}
		return false;
	}
	// 満タンです
	public void IsItemMax()
	{
		GameObject itemMaxPopup = Instantiate(Resources.Load("Prefabs/Popup_ItemMax")) as GameObject;
		itemMaxPopup.transform.SetParent(popup.transform, false);
	}

	// アイテム消費
	public void UseItem(bool lostItem)
	{
		if (UserData.selectedItem == 0 ) return;

		for (int i = 1; i <= maxItemCount; i++)
		{
			// Only the first slot holding the selected item is emptied, and only when lostItem is
			// true; with false the selection is merely cleared.
			if (UserData.selectedItem == UserData.GetItemNumber(i) && lostItem)
			{
				UserData.SetItemNumber(i, 0);
				break;
			}
		}
		//アイテム満タンを解除
		UserData.SetFlag("ItemMax", false);
		UserData.selectedItem = 0;
		SetItemBagImage();
	}

	// 指定したアイテム削除
	public void LostItem(int itemNumber)
	{
		for (int i = 1; i <= maxItemCount; i++)
		{
			// Removes only the first matching slot. An item that is not in the bag changes no slot
			// but still clears ItemMax and the selection.
			if (itemNumber == UserData.GetItemNumber(i))
			{
				UserData.SetItemNumber(i, 0);
				break;
			}
		}
		//アイテム満タンを解除
		UserData.SetFlag("ItemMax", false);
		UserData.selectedItem = 0;
		SetItemBagImage();
	}

	// アイテムバックの中身を画像に反映
	private void SetItemBagImage()
	{
		for (int i = 1; i <= maxItemCount; i++)
		{
			if (UserData.GetItemNumber(i) == 0)
			{
				GO["Item_" + i].SetActive(false);
				GO["ItemSelect_" + i].SetActive(false);
			}
			else
			{
				GO["Item_" + i].GetComponent<Image>().sprite = itemSetting.itemSP[UserData.GetItemNumber(i)];
				GO["Item_" + i].GetComponent<Image>().SetNativeSize();
				GO["Item_" + i].SetActive(true);
				if (UserData.GetItemNumber(i) == UserData.selectedItem)
				{
					GO["ItemSelect_" + i].SetActive(true);
				}
				else
				{
					GO["ItemSelect_" + i].SetActive(false);
				}
			}
		}
	}

	// 各itembagにクリックイベントを追加
	private void AddButtonEvent(Button _button, int _buttonNumber)
	{
		_button.onClick.AddListener(() =>
		{
			OnClickItemBag(_buttonNumber);
		});
	}

	// itembagをクリックした
	private void OnClickItemBag(int _buttonNumber)
	{

		if (UserData.GetItemNumber(_buttonNumber) == 0) return;
		itemData = itemSetting.GetItemData(UserData.GetItemNumber(_buttonNumber));

		//既にそのアイテム持っていたら拡大表示
		if (UserData.GetItemNumber(_buttonNumber) == UserData.selectedItem)
		{
			popItemNumber = UserData.selectedItem;
			OpenPopup();
		}//持っていなかったら選択
		else
		{
			UserData.selectedItem = UserData.GetItemNumber(_buttonNumber);
		}
		SetItemBagImage();
	}

	// ポップアップ表示
	public void OpenPopup()
	{
		HidePopup();
		GameObject getItemPopup = Instantiate(Resources.Load("Prefabs/Popup/Popup_GetItem")) as GameObject;
		getItemPopup.transform.SetParent(popup.transform, false);
	}

	// チュートリアルポップ表示
	public void OpenPopupTutorial()
	{
		GameObject tutorialPopup = Instantiate(Resources.Load("Prefabs/Popup/Popup_Tutorial1")) as GameObject;
		tutorialPopup.transform.SetParent(popup.transform, false);
	}

	// ポップアップ非表示
	public void HidePopup()
	{
		int childCount = popup.transform.childCount;
		for (int i = 0; i < childCount; ++i)
		{
			Transform child = popup.transform.GetChild(i);
			Destroy(child.gameObject);
		}
	}

	public void ShowTapText(string _textId)
	{
		tapTextData = tapTextSetting.GetTapTextData(_textId);
		// Text and sound effect are independent: an entry may show text only, play a sound only,
		// or both.
		if (tapTextData.text != string.Empty)
		{
			tapTM.text = tapTextData.text;
			GO["TextArea"].SetActive(true);
		}
		if (tapTextData.se != string.Empty)
		{
			Sound.PlaySE(tapTextData.se);
		}
	}

	public void HideTapText()
	{
		if (!GO["TextArea"].activeSelf)
		{
			return;
		}
		HidePopup();	//ポップアップをしていたら消す
		GO["TextArea"].SetActive(false);
	}

	public void SetGameOver()
	{
		LayoutController.ChangeScene("GameOverScene");
	}

	public void OnClickHintButton()
	{
		Sound.PlaySE("pyoko");
		LayoutController.ChangeScene("HintScene");
	}

	public void OnClickLeftButton()
	{
		// Taps are ignored during the debounce window or while a black-out is running, which
		// prevents stacked room changes.
		if (isPushReload ) { return; }
		if (BlackOutController.isBlackOuting) { return; }
		isPushReload = true;
		Sound.PlaySE("pyoko");
		// Rooms 1 to 4 form a loop: left from 1 goes to 4, and from any other room the number
		// drops by one.
		if (UserData.nowRoomNumber == 1)
		{
			UserData.nowRoomNumber = 4;
		}
		else
		{
			UserData.nowRoomNumber--;
		}
		ChangeRoom(UserData.nowRoomNumber);
	}

	public void OnClickRightButton()
	{
		if (isPushReload) { return; }
		if (BlackOutController.isBlackOuting) { return; }
		isPushReload = true;
		Sound.PlaySE("pyoko");
		if (UserData.nowRoomNumber == 4)
		{
			UserData.nowRoomNumber = 1;
		}
		else
		{
			UserData.nowRoomNumber++;
		}
		ChangeRoom(UserData.nowRoomNumber);
	}

	public void OnClickDownButton()
	{
		if (isPushReload) { return; }
		if (BlackOutController.isBlackOuting) { return; }
		isPushReload = true;
		Sound.PlaySE("pyoko");
		if (UserData.isDetail)
		{
			HideDetail();
		}
	}
}
