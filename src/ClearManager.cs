/*
 * Drives the clear screen. Activation maps the CanvasClear children by name, swaps in overseas
 * artwork when the language is not Japanese, and hides the bottom banner ad. Each button handler
 * plays a sound, then changes scene or opens a store or other URL from the URL helper.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// クリア
public class ClearManager : LayoutController
{
	private Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();

	AtlasSprite atlasSprite;

	public override System.Collections.IEnumerator OnActiveLayout()
	{
		ObjectController.GetAllGameObject(GameObject.Find("CanvasClear"));
		GO = ObjectController.ObjectGO;

		// Any language other than Japanese loads the overseas atlas first, because
		// SetImageOverseas reads its sprites from atlasSprite.
		if (Initializer.language != "Japanese")
		{
			atlasSprite = new AtlasSprite("Images/Overseas/Title_Texture_OverSeas");
			SetImageOverseas();
		}

		AdController.HideAdXBottomBanner();
		yield return null;
	}

	private void SetImageOverseas()
	{
		GO["EndMark"].GetComponent<Image>().sprite = atlasSprite.GetSprite("ClearFinishMark");
		GO["ButtonTop"].GetComponent<Image>().sprite = atlasSprite.GetSprite("ClearButtonTop");
		GO["ButtonReview"].GetComponent<Image>().sprite = atlasSprite.GetSprite("ClearButtonReview");
		GO["ButtonOtherApp"].SetActive(false);
		GO["Banner"].SetActive(false);
	}

	public void OnClickButtonTop()
	{
		Sound.PlaySE("pyoko");
		ChangeScene("TitleScene");
	}

	public void OnClickButtonReview()
	{
		Sound.PlaySE("pyoko");
		Application.OpenURL(URL.GetStoreURL());
	}

	public void OnClickOtherApp()
	{
		Sound.PlaySE("pyoko");
		Application.OpenURL(URL.CatHouseURL());
	}

	public void OnClickBanner()
	{
		Sound.PlaySE("pyoko");
		Application.OpenURL(URL.VelreBexURL());
	}
}
