/*
 * Shows the item whose number GameManager holds in popItemNumber, with the image sized to its
 * get-image. Tapping the item combines it only when it can be combined and the selected item is
 * its partner. Both items are then removed and the completion item is given.
 */
using System.Collections;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// アイテム取得・拡大のポップアップ。選択中のアイテムが合成相手なら、アイテムをタップすると合成する
/// </summary>
public class PopupGetItemController : PopupController {

	public Image itemImage;
	public TextMeshProUGUI itemName;

	private ItemSettingBase itemData;

	public override IEnumerator OnActiveLayout () {
		GameManager gameManager = GameManager.gameManager;
		itemData = gameManager.itemSetting.GetItemData (gameManager.popItemNumber);
		itemImage.sprite = itemData.itemGetImage;
		itemImage.SetNativeSize ();
		itemName.text = itemData.itemName;
		yield return null;
	}

	//　アイテムをタップ：選択中のアイテムと合成
	public void OnClickItem () {
		if (!itemData.isSynthesis || UserData.selectedItem != itemData.synthesisNumber) {
			return;
		}
		GameManager gameManager = GameManager.gameManager;
		gameManager.LostItem (itemData.itemNumber);
		gameManager.LostItem (itemData.synthesisNumber);
		gameManager.GetItem (itemData.completionNumber);
		// Only completions 6 and 11 show an extra tap text.
		if (itemData.completionNumber == 6) {
			gameManager.ShowTapText ("GetItemHookPipe");
		} else if (itemData.completionNumber == 11) {
			gameManager.ShowTapText ("GetItemWrench");
		}
	}
}
