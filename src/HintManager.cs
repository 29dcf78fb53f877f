/*
 * Runs the hint screen, which has three panels: a paged hint list, a first hint and a second hint.
 * OnActiveLayout collects the named objects under Canvas into GO, counts the visit in saved data
 * and shows the list. Each hint is locked behind a rewarded movie. Clicking a locked list row or a
 * locked second hint opens a popup. Update then waits for AdController.watchMovie, and
 * MovieFinishAction unlocks the hint for showHintNumber and clears the flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;

public class HintManager : LayoutController {
	
	/// <summary>
	/// Maps object names to objects under Canvas. Every panel method reads it, so OnActiveLayout
	/// must have filled it first.
	/// </summary>
	private Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();
	private AtlasSprite atlasSprite;
	private AtlasSprite overSeasAtlasSprite;
	private HintSettingBase hintData;
	private HintSetting hintSetting;

	/// <summary>
	/// Set in OnActiveLayout as hintCount / maxList + 1 with integer division, so 9 / 7 + 1 = 2
	/// pages.
	/// </summary>
	private int maxPage;
	private int hintCount = 9;
	/// <summary>
	/// One-based page shown in the list. The arrows change it by one, and SetArrowButton hides the
	/// arrow at each end to keep it between 1 and maxPage.
	/// </summary>
	private int page = 1;
	private int maxList = 7;
	/// <summary>
	/// Id of the hint last clicked. It must survive until the movie finishes, because
	/// MovieFinishAction builds its save keys from it.
	/// </summary>
	public int showHintNumber;

	// ポップアップ
	public GameObject popup;

	public override IEnumerator OnActiveLayout () {
		//　リンクしているものを参照
		ObjectController.GetAllGameObject (GameObject.Find ("Canvas"));
		GO = ObjectController.ObjectGO;
		atlasSprite = new AtlasSprite ("Images/GameUI_Texture");

		//　海外表記用
		if (Initializer.language != "Japanese") {
			overSeasAtlasSprite = new AtlasSprite ("Images/Overseas/Manga2_Texture_OverSeas");
			SetImageOverseas ();
		}

		// ヒントページを開いた回数
		int showHintCount = UserData.GetInt ("showHintCount");
		// GetInt returns 0 for a missing key, so the first visit stores 1.
		showHintCount = showHintCount + 1;
		UserData.SetInt ("showHintCount", showHintCount);

		// HintSetting supplies the titles and texts, both per page and per hint id.
		hintSetting = GameObject.Find ("HintSetting").GetComponent<HintSetting> ();

		//　ヒント一覧のページを計算（１ページ７個）
		maxPage = hintCount / maxList + 1;

		ShowHintList ();
		yield return null;
	}

	/// <summary>
	/// Polls every frame. MovieFinishAction clears watchMovie, so each finished movie is handled
	/// once.
	/// </summary>
	private void Update () {
		// Movieを見る以外はスキップする
		if (!AdController.watchMovie) {
			return;
		}
		// 動画視聴後の処理
		MovieFinishAction ();
	}

	// 海外用
	private void SetImageOverseas () {
		GO["ButtonBackHintList"].GetComponent<Image>().sprite = overSeasAtlasSprite.GetSprite("HintButtonList");
		GO["ButtonBackList"].GetComponent<Image>().sprite = overSeasAtlasSprite.GetSprite("HintButtonList");
		GO["ButtonBackFirst"].GetComponent<Image>().sprite = overSeasAtlasSprite.GetSprite("HintButtonBack");
		GO["ButtonHintLast"].GetComponent<Image>().sprite = overSeasAtlasSprite.GetSprite("HintButtonMore");
	}

	// ヒント一覧の矢印設定
	private void SetArrowButton () {
		// With 2 pages, page 1 shows only Right and page 2 shows only Left.
		if (page == 1) {
			GO ["ButtonLeft"].SetActive (false);
			GO ["ButtonRight"].SetActive (true);
		} else if (page == maxPage) {
			GO ["ButtonLeft"].SetActive (true);
			GO ["ButtonRight"].SetActive (false);
		} else {
			GO ["ButtonLeft"].SetActive (true);
			GO ["ButtonRight"].SetActive (true);
		}
		// The rows are rebuilt after every arrow change so they match the new page.
		SetList ();
	}

	// ヒント一覧のリスト設定
	private void SetList () {
		//　一覧の内容をリセット
		DeleteList ();
		// Entries for the current page keyed by hint id. The enumeration order sets the row order.
		Dictionary <int, HintSettingBase> hintDataList = hintSetting.GetHintDataList (page);

		// 一覧のオブジェクトを取得
		GameObject listBase = GO ["ListBase"];
		GameObject listParent = GO ["ListParent"];
		// ListBase is a hidden template, and only its clones are turned on.
		listBase.SetActive (false);

		int count = 0;
		showHintNumber = 0;
		foreach (KeyValuePair<int, HintSettingBase> KV in hintDataList) {
			//　リストを複製・配置
			GameObject listClone = Instantiate (listBase);
			listClone.transform.SetParent (listParent.transform, false);
			listClone.SetActive (true);
			// Rows start at y 345 and step down 110 each, so the third row (count 2) sits at 345 -
			// 220 = 125.
			listClone.transform.localPosition = new Vector3 (0, 345 - count * (110), listClone.transform.localPosition.z);
			listClone.name = "Hint_" + KV.Key;

			//　文字を設定
			listClone.transform.Find ("ListName").GetComponent<TextMeshProUGUI> ().text = KV.Key + ". " + KV.Value.hintTitle;

			//　リストを押すと、Hint1を表示
			if (UserData.GetFlag ("HintOpen_" + KV.Key)) {
				// Hints already unlocked get the "after" base image to mark them as opened.
				listClone.transform.Find ("BaseImage").GetComponent<Image> ().sprite = atlasSprite.GetSprite ("HintListBaseAfter");
			}
			GameObject list = listClone.transform.Find ("ListName").gameObject;
			// The click handler goes on the ListName child through a PointerClick EventTrigger,
			// and each listener passes its own row's key.
			EventTrigger trigger = list.AddComponent<EventTrigger> ();
			trigger.triggers = new List<EventTrigger.Entry> ();
			EventTrigger.Entry entry = new EventTrigger.Entry ();
			entry.eventID = EventTriggerType.PointerClick;
			entry.callback.AddListener ((x) => OnClickList (KV.Key));
			trigger.triggers.Add (entry);

			// 次の要素をひとつ下に配置する
			count++;
		}
	}
    
	// ヒント一覧で項目を押したとき
	public void OnClickList (int _listNumber) {
		Sound.PlaySE("pyoko", 1.0f);
		showHintNumber = _listNumber;
		// A locked hint asks for a movie first; an unlocked hint opens straight away.
		if (!UserData.GetFlag ("HintOpen_" + showHintNumber)) {
			// 動画視聴を確認するポップアップを表示
			OpenPopupShowMovie ();
		} else {
			// ヒント1を表示
			ShowHintFirst ();
		}
	}

	// ヒント一覧をリセット
	private void DeleteList () {
		Transform parent = GO["ListParent"].transform;
		foreach (Transform child in parent) {
			// Destroy takes effect at the end of the frame. The new rows get explicit positions,
			// so the old rows that linger until then do not shift them.
			Destroy (child.gameObject);
		}
	}

	// ヒント1の文章を設定
	private void SetFirstHint () {
		// Re-read on every show so the text always matches showHintNumber.
		hintData = hintSetting.GetHintData (showHintNumber);
		GO ["FirstName"].GetComponent<TextMeshProUGUI> ().text = hintData.hintTitle;
		GO ["FirstText"].GetComponent<TextMeshProUGUI> ().text = hintData.hintDetail;
	}

	// ヒント2の文章を設定
	private void SetLastHint () {
		hintData = hintSetting.GetHintData (showHintNumber);
		GO ["LastName"].GetComponent<TextMeshProUGUI> ().text = hintData.hintTitle;
		GO ["LastText"].GetComponent<TextMeshProUGUI> ().text = hintData.hintMoreDetail;
	}

	// Movieを見るか聞くポップアップ
	private void OpenPopupShowMovie () {
		// Passing false to SetParent keeps the prefab's own local layout under popup.
		GameObject clone = (GameObject)Instantiate (Resources.Load ("Prefabs/Popup/Popup_ShowMovie"));
		clone.transform.SetParent (popup.transform, false);
	}

	// Movieがないとき
	public void OpenPopupNoMovie () {
		GameObject clone = (GameObject)Instantiate (Resources.Load ("Prefabs/Popup/Popup_NoMovie"));
		clone.transform.SetParent (popup.transform, false);
	}

	// Movie視聴後の処理
	private void MovieFinishAction () {
		// The first movie for a hint unlocks hint 1. If hint 1 is already open, the movie was for
		// hint 2.
		if (!UserData.GetFlag ("HintOpen_" + showHintNumber)) {
			UserData.SetFlag ("HintOpen_" + showHintNumber, true);
			ShowHintFirst ();
		} else {
			UserData.SetFlag ("LastHintOpen_" + showHintNumber, true);
			ShowHintLast ();
		}
		AdController.watchMovie = false;
	}

	// ヒント一覧を表示
	public void ShowHintList () {
		GO ["HintList"].SetActive (true);
		GO ["HintFirst"].SetActive (false);
		GO ["HintLast"].SetActive (false);

		//　ページ名を設定
		if (Initializer.language != "Japanese") {
			GO ["PageName"].GetComponent<TextMeshProUGUI> ().text = "Hint List";
		} else {
			GO ["PageName"].GetComponent<TextMeshProUGUI> ().text = "ヒント一覧";
		}

		//　矢印ボタンの設定
		SetArrowButton ();
	}

	// ヒント1を表示
	public void ShowHintFirst () {
		GO ["HintList"].SetActive (false);
		GO ["HintFirst"].SetActive (true);
		GO ["HintLast"].SetActive (false);

		//　ページ名を設定
		if (Initializer.language != "Japanese") {
			GO ["PageName"].GetComponent<TextMeshProUGUI> ().text = "Hint1";
		} else {
			GO ["PageName"].GetComponent<TextMeshProUGUI> ().text = "ヒント1";
		}

		//　文章を設定
		SetFirstHint ();
	}

	// ヒント2を表示
	public void ShowHintLast () {
		// The second hint has its own flag, so it needs a separate movie.
		if (!UserData.GetFlag ("LastHintOpen_" + showHintNumber)) {
			// 動画視聴を確認するポップアップを表示
			OpenPopupShowMovie ();
		} else {
			GO ["HintList"].SetActive (false);
			GO ["HintFirst"].SetActive (false);
			GO ["HintLast"].SetActive (true);

			//　ページ名を設定
			if (Initializer.language != "Japanese") {
				GO ["PageName"].GetComponent<TextMeshProUGUI> ().text = "Hint2";
			} else {
				GO ["PageName"].GetComponent<TextMeshProUGUI> ().text = "ヒント2";
			}

			//　文章を設定
			SetLastHint ();
		}
	}

	//　ヒント一覧へボタン
	public void OnClickHintList () {
		Sound.PlaySE("pyoko", 1.0f);
		ShowHintList ();
	}

	//　ヒント1へボタン（ヒント同士で画面を切り替えることはないが、念のため）
	public void OnClickHintFirst () {
		Sound.PlaySE("pyoko", 1.0f);
		ShowHintFirst ();
	}

	//　ヒント2へボタン
	public void OnClickHintLast () {
		Sound.PlaySE("pyoko", 1.0f);
		ShowHintLast ();
	}

	// 矢印ボタン、左
	public void OnClickButtonLeft () {
		Sound.PlaySE("pyoko", 1.0f);
		// There is no bound check here; it relies on SetArrowButton hiding the Left arrow on page
		// 1.
		page--;
		SetArrowButton ();
	}

	// 矢印ボタン、右
	public void OnClickButtonRight () {
		Sound.PlaySE("pyoko", 1.0f);
		page++;
		SetArrowButton ();
	}

	// ゲーム画面に戻る時のボタン
	public void OnClickButtonBack () {
		Sound.PlaySE("pyoko", 1.0f);
		ChangeScene ("GameScene");
	}
}
