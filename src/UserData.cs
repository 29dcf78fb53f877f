/*
 * Static wrapper over PlayerPrefs for saved progress: flags, counters, item slots, puzzle answers
 * and the play count. It also holds a few in-memory statics. Booleans are stored as the ints 1 and
 * 0, and a missing int reads as 0. Keys are built from a prefix plus a number, so item slot 2 uses
 * "Item2".
 */
using UnityEngine;

public class UserData : MonoBehaviour {

	/// <summary>
	/// Plain statics that are not written to PlayerPrefs, so they last only while the app runs.
	/// </summary>
	public static int nowRoomNumber;

	// 所持アイテム詳細の参照先ID
	public static int selectedItem;
	// 所持アイテム詳細で、アイテムのアクション前は"false"、後は"true"に変更する
	public static bool isDetail;
	
	public static bool GetFlag (string progress) {
		// Missing keys read as false.
		return GetBool (progress, false);
	}

	public static void SetFlag (string progress, bool flag = true) {
		SetBool (progress, flag);
	}

	public static int GetInt (string name) {
		return PlayerPrefs.GetInt (name);
	}

	public static void SetInt (string name, int number) {
		PlayerPrefs.SetInt (name, number);
	}

	public static int GetItemNumber (int itemBagNumber) {
		return PlayerPrefs.GetInt ("Item" + itemBagNumber);
	}

	public static void SetItemNumber (int itemBagNumber, int itemNumber) {
		PlayerPrefs.SetInt ("Item" + itemBagNumber, itemNumber);
	}

	// ゲームをプレイした回数を返す
	public static int GetPlayCount () {
		return PlayerPrefs.GetInt ("PlayCount");
	}
	
	// プレイした回数を記録する
	// 無料ゲーム誘導のポップアップがあるので一時保存が必要
	public static void SetPlayCount () {
		// A missing key reads as 0, so the first call stores 1.
		PlayerPrefs.SetInt ("PlayCount", GetPlayCount () + 1);
	}
	
	//　フラグを返す
	public static bool IsGetNoReviewPopup () {
		return GetBool ("GetNoReviewPopup", false);
	}

	public static void SetGetNoReviewPopup (bool flag = true) {
		SetBool ("GetNoReviewPopup", flag);
	}

	public static int GetBomQuestAnswer (int number) {
		return PlayerPrefs.GetInt ("BomQuestNumber" + number);
	}

	public static void SetBomQuestAnswer (int number, int count) {
		PlayerPrefs.SetInt ("BomQuestNumber" + number, count);
	}

	public static int GetBoxPos () {
		return PlayerPrefs.GetInt ("BoxPos");
	}

	public static void SetBoxPos (int count) {
		PlayerPrefs.SetInt ("BoxPos", count);
	}

	private static bool GetBool (string key, bool defalutValue) {
		// The default is passed as 1 or 0 for a missing key. Only the value 1 reads as true, so a
		// stored 2 reads as false.
		int i = PlayerPrefs.GetInt (key, defalutValue ? 1 : 0);
		return (i == 1 ? true : false);
	}
	
	private static void SetBool (string key, bool value) {
		PlayerPrefs.SetInt (key, value ? 1 : 0);
	}
}
