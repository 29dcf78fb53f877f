/*
 * Drives the game-over screen. Activation maps the CanvasClear children, swaps in overseas
 * background and continue-button art for any language but Japanese, and hides the bottom banner.
 * Continue plays a sound and reloads GameScene, and the share button hands off to the
 * ShareController on its object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameOverManager : LayoutController
{
	private Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();

	AtlasSprite atlasSprite1;
	AtlasSprite atlasSprite2;

	public override System.Collections.IEnumerator OnActiveLayout()
	{
		ObjectController.GetAllGameObject(GameObject.Find("CanvasClear"));
		GO = ObjectController.ObjectGO;

		// Both atlases are loaded first, because SetImageOverseas reads one sprite from each.
		if (Initializer.language != "Japanese")
		{
			atlasSprite1 = new AtlasSprite("Images/Overseas/Manga1_Texture_OverSeas");
			atlasSprite2 = new AtlasSprite("Images/Overseas/Manga2_Texture_OverSeas");
			SetImageOverseas();
		}

		AdController.HideAdXBottomBanner();
		yield return null;
	}

	private void SetImageOverseas()
	{
		GO["Background"].GetComponent<Image>().sprite = atlasSprite1.GetSprite("OpeningManga_6");
		GO["ButtonContinue"].GetComponent<Image>().sprite = atlasSprite2.GetSprite("ButtonContinue");
	}

	public void OnClickButtonContinue()
	{
		Sound.PlaySE("pyoko");
		ChangeScene("GameScene");
	}

	public void OnClickButtonTwitter()
	{
		Sound.PlaySE("pyoko");
		GO["ButtonTwitter"].GetComponent<SocialConnector.ShareController>().OnClickShare();
	}

}
