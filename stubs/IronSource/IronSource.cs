// Stand-in for the ironSource ads SDK, not the SDK itself: no ad network is reached. Showing an ad
// writes a line; a rewarded video is available unless a test says otherwise, and showing one raises
// the opened, started, ended, rewarded and closed events in turn.
using System;
using UnityEngine;

public class IronSource {
	public static readonly IronSource Agent = new IronSource ();

	/// <summary>Whether the ad network has a rewarded video ready; only a test sets it.</summary>
	public static bool rewardedVideoAvailable = true;

	internal static void Reset () {
		rewardedVideoAvailable = true;
		IronSourceEvents.onRewardedVideoAdOpenedEvent = null;
		IronSourceEvents.onRewardedVideoAdClosedEvent = null;
		IronSourceEvents.onRewardedVideoAvailabilityChangedEvent = null;
		IronSourceEvents.onRewardedVideoAdStartedEvent = null;
		IronSourceEvents.onRewardedVideoAdEndedEvent = null;
		IronSourceEvents.onRewardedVideoAdRewardedEvent = null;
		IronSourceEvents.onRewardedVideoAdShowFailedEvent = null;
	}

	public bool isRewardedVideoAvailable () {
		return rewardedVideoAvailable;
	}

	public void showRewardedVideo () {
		Engine.Output ("ad video");
		IronSourceEvents.onRewardedVideoAdOpenedEvent?.Invoke ();
		IronSourceEvents.onRewardedVideoAdStartedEvent?.Invoke ();
		IronSourceEvents.onRewardedVideoAdEndedEvent?.Invoke ();
		IronSourceEvents.onRewardedVideoAdRewardedEvent?.Invoke (new IronSourcePlacement ());
		IronSourceEvents.onRewardedVideoAdClosedEvent?.Invoke ();
	}

	public void displayBanner () {
		Engine.Output ("ad banner shown");
	}

	public void hideBanner () {
		Engine.Output ("ad banner hidden");
	}

	public void showInterstitial () {
		Engine.Output ("ad interstitial");
	}
}

public static class IronSourceEvents {
	public static Action onRewardedVideoAdOpenedEvent;
	public static Action onRewardedVideoAdClosedEvent;
	public static Action<bool> onRewardedVideoAvailabilityChangedEvent;
	public static Action onRewardedVideoAdStartedEvent;
	public static Action onRewardedVideoAdEndedEvent;
	public static Action<IronSourcePlacement> onRewardedVideoAdRewardedEvent;
	public static Action<IronSourceError> onRewardedVideoAdShowFailedEvent;
}

public class IronSourcePlacement {
}

public class IronSourceError {
}
