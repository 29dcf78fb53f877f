/*
 * OK plays a ready rewarded video, or else asks the HintManager object for its no-movie popup.
 * This popup closes either way.
 */
using UnityEngine;

/// <summary>
/// ヒントを見るための動画視聴を確認するポップアップ：動画がなければ「動画なし」のポップアップを出す
/// </summary>
public class PopupShowMovieController : PopupController {

	public void OnClickOk () {
		Sound.PlaySE ("pyoko", 1.0f);
		if (IronSource.Agent.isRewardedVideoAvailable ()) {
			AdController.ShowMovieAd ();
		} else {
			GameObject.Find ("HintManager").GetComponent<HintManager> ().OpenPopupNoMovie ();
		}
		Destroy (gameObject);
	}
}
