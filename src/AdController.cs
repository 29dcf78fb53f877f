/*
 * Static wrappers over the ironSource agent show and hide the bottom banner and show interstitials
 * and rewarded videos. The resident component also counts app pauses in the saved PausedCount
 * value.
 */
using System;
using UnityEngine;

/// <summary>
/// 広告の表示（ironSource）。Initializer が常駐させる
/// </summary>
public class AdController : MonoBehaviour {

	//　リワード動画を見終わると VideoScript が true にする
	public static bool watchMovie = false;

	//　バナー広告（下）
	public static void ShowAdXBottomBanner () {
		IronSource.Agent.displayBanner ();
	}

	public static void HideAdXBottomBanner () {
		IronSource.Agent.hideBanner ();
	}

	//　インタースティシャル広告
	public static void ShowAdXInterstitial (Action onClosed) {
		IronSource.Agent.showInterstitial ();
		if (onClosed != null) {
			onClosed ();
		}
	}

	//　リワード動画
	public static void ShowMovieAd () {
		IronSource.Agent.showRewardedVideo ();
	}

	//　アプリが中断された回数を数える（GameManager が2回ごとに広告を出す）
	void OnApplicationPause (bool pauseStatus) {
		// Only the pausing side counts, so one trip to the background and back adds exactly 1.
		if (pauseStatus) {
			UserData.SetInt ("PausedCount", UserData.GetInt ("PausedCount") + 1);
		}
	}
}
