using UnityEngine;
using UnityEngine.SceneManagement;

public class VideoScript : MonoBehaviour
{

	//unity スタート
	void Start()
	{
		// Subscribed once when the object starts. Only the Closed and Ended handlers do anything.
		IronSourceEvents.onRewardedVideoAdOpenedEvent += RewardedVideoAdOpenedEvent;
		IronSourceEvents.onRewardedVideoAdClosedEvent += RewardedVideoAdClosedEvent;
		IronSourceEvents.onRewardedVideoAvailabilityChangedEvent += RewardedVideoAvailabilityChangedEvent;
		IronSourceEvents.onRewardedVideoAdStartedEvent += RewardedVideoAdStartedEvent;
		IronSourceEvents.onRewardedVideoAdEndedEvent += RewardedVideoAdEndedEvent;
		IronSourceEvents.onRewardedVideoAdRewardedEvent += RewardedVideoAdRewardedEvent;
		IronSourceEvents.onRewardedVideoAdShowFailedEvent += RewardedVideoAdShowFailedEvent;
	}

	/************* RewardedVideo API *************/
	/**
	 * Invoked when the RewardedVideo ad view has opened.
	 * Your Activity will lose focus. Please avoid performing heavy 
	 * tasks till the video ad will be closed.
	 */
	void RewardedVideoAdOpenedEvent()
	{
	}

	/**
	 * Invoked when the RewardedVideo ad view is about to be closed.
	 * Your activity will now regain its focus.
	 */
	void RewardedVideoAdClosedEvent()
	{
		// Set on close as well as on end, so watchMovie turns true even if the player closes the
		// video early.
		AdController.watchMovie = true;
	}

	/**
	 * Invoked when there is a change in the ad availability status.
	 * 
	 * @param - available - value will change to YES when rewarded videos are availbale. 
	 * You can then show the video by calling showRewardedVideo().
	 * Value will change to NO when no videos are available.
	 */
	void RewardedVideoAvailabilityChangedEvent(bool canShowAd)
	{
	}

	/**
	 * Invoked when the user starts viewing the RewardedVideo ad. 
	 * This callback is not always accompanied by an Opened event 
	 * (Opened means that an ad is ready to play, Started means that the user started watching it).
	 */
	void RewardedVideoAdStartedEvent()
	{
	}

	/**
	 * Invoked when the user completed the video and should be rewarded. 
	 */
	void RewardedVideoAdEndedEvent()
	{
		// Same flag as on close, so either event alone is enough.
		AdController.watchMovie = true;
	}

	/**
	 * Invoked when the video ad was rewarded.
	 * 
	 * @param - placement - the Placement the user completed a video from.
	 */
	void RewardedVideoAdRewardedEvent(IronSourcePlacement placement)
	{
	}

	/**
	 * Invoked when RewardedVideo call to show a rewarded video has failed
	 * IronSourceError contains the reason for the failure.
	 */
	void RewardedVideoAdShowFailedEvent(IronSourceError error)
	{
	}

}
