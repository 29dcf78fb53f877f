/*
 * Runs the title screen. OnActiveLayout reads objects from CanvasFront and CanvasBack into two
 * lookups, counts the play, may open a review popup, swaps overseas images, stops sound, syncs the
 * sound icons and shows the banner. Start and Continue both send a player without the GameStart
 * flag to MangaScene. A player who has started gets a continue popup from Start but goes straight
 * to GameScene from Continue.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TitleManager : LayoutController {

	public GameObject soundON;
	public GameObject soundOFF;
	public GameObject popup;

	private AtlasSprite atlasSprite;
	private Dictionary<string, GameObject> frontGO = new Dictionary<string, GameObject>();
	private Dictionary<string, GameObject> backGO = new Dictionary<string, GameObject>();

	public override IEnumerator OnActiveLayout () {
		//　リンクしているものを参照
		ObjectController.GetAllGameObject (GameObject.Find ("CanvasFront"));
		// Each lookup is taken right after its own GetAllGameObject call, because ObjectGO holds
		// the result of the latest call.
		frontGO = ObjectController.ObjectGO;
		ObjectController.GetAllGameObject (GameObject.Find ("CanvasBack"));
		backGO = ObjectController.ObjectGO;
		
		//　プレイ回数管理
		UserData.SetPlayCount ();
		//　レビュー依頼のポップアップを出すのはプレイ回数３回ごと
		if (UserData.GetPlayCount () % 3 == 0 && !UserData.IsGetNoReviewPopup ()) {
			OpenPopupReview ();
		}

		//　海外表記用
		if (Initializer.language != "Japanese") {
			atlasSprite = new AtlasSprite ("Images/Overseas/Title_Texture_OverSeas");
			SetImageOverseas ();
		}

		Sound.StopAllSound ();
		SoundSwitchImageChange ();

		// 広告をつける
		AdController.ShowAdXBottomBanner ();

		yield return null;
	}
	
	// 海外用
	private void SetImageOverseas () {
		backGO["Logo"].GetComponent<SpriteRenderer>().sprite = atlasSprite.GetSprite("Logo");
		frontGO["ButtonStart"].GetComponent<Image>().sprite = atlasSprite.GetSprite("ButtonStart");
		frontGO["ButtonContinue"].GetComponent<Image>().sprite = atlasSprite.GetSprite("ButtonContinue");
	}

	public void OnClickStart () {
		Sound.PlaySE("pyoko", 1.0f);
		if (!UserData.GetFlag ("GameStart")) {
			ChangeScene ("MangaScene");
		} else {
			OpenPopupContinue ();
		}
	}

	public void OnClickContinue () {
		Sound.PlaySE("pyoko", 1.0f);
		if (!UserData.GetFlag ("GameStart")) {
			ChangeScene ("MangaScene");
		} else {
			ChangeScene ("GameScene");
		}
	}
	
	public void SoundSwitchChange () {
		Sound.PlaySE("pyoko", 1.0f);
		// Flips sound on or off, then refreshes the icons to match.
		if (!Sound.isEnable) {
			Sound.SetSoundEnable ();
		} else {
			Sound.SetSoundDisable ();
		}
		SoundSwitchImageChange ();
	}
	
	private void SoundSwitchImageChange () {
		// Exactly one of the two icons is visible: soundON when sound is enabled, soundOFF
		// otherwise.
		if (!Sound.isEnable) {
			soundON.gameObject.SetActive (false);
			soundOFF.gameObject.SetActive (true);
		} else {
			soundON.gameObject.SetActive (true);
			soundOFF.gameObject.SetActive (false);
		}
	}

	// プレイ済みの状態でスタートした時のポップアップ
	public void OpenPopupContinue () {
		GameObject clone = (GameObject)Instantiate (Resources.Load ("Prefabs/Popup/Popup_Continue"));
		clone.transform.SetParent (popup.transform, false);
	}
	
	// レビュー依頼時のポップアップ
	public void OpenPopupReview () {
		GameObject clone = (GameObject)Instantiate (Resources.Load ("Prefabs/Popup/Popup_Review"));
		clone.transform.SetParent (popup.transform, false);
	}
}
