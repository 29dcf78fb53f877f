/*
 * Opens the store page, marks the review popup as no longer wanted in UserData, and closes.
 */
using UnityEngine;

/// <summary>
/// レビュー依頼のポップアップ：レビューするとストアを開き、以後は出さない
/// </summary>
public class PopupReviewController : PopupController {

	public void OnClickReview () {
		Sound.PlaySE ("pyoko", 1.0f);
		Application.OpenURL (URL.GetStoreURL ());
		UserData.SetGetNoReviewPopup ();
		Destroy (gameObject);
	}
}
