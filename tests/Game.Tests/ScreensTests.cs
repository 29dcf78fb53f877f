/*
 * Drives the screens outside the rooms: the hint list and its two locked parts, the movie screen
 * before game over, game over, and the clear screen. Video availability is switched through
 * IronSource.rewardedVideoAvailable, and results are read as logged ad, scene, share and url
 * lines. TextAt reads a TextMeshProUGUI text by object name. OpenHints enters the game and opens
 * the hint screen, which itself adds one to showHintCount.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The hint, movie, game-over and clear screens, with the video ads.</summary>
public class ScreensTests : GameTest {

	static string TextAt (string name) {
		return Find (name).GetComponent<TextMeshProUGUI> ().text;
	}

	static void OpenHints () {
		EnterGame ();
		TapAndWait ("HintButton");
	}

	[Fact]
	public void TheHintListShowsSevenHintsAPageAndCountsTheVisits () {
		// HintOpen_2 is set so that an unlocked entry can be told apart from a locked one by its
		// base sprite.
		UserData.SetFlag ("HintOpen_2");
		OpenHints ();
		Assert.Equal (1, UserData.GetInt ("showHintCount"));
		Assert.Equal ("Hint List", TextAt ("PageName"));
		// The first page shows Hint_1 to Hint_7 and hides the left button.
		Assert.True (Active ("Hint_7") && !Active ("Hint_8"));
		Assert.Equal ("HintListBaseAfter", Find ("Hint_2/BaseImage").GetComponent<Image> ().sprite.name);
		Assert.Null (Find ("Hint_1/BaseImage").GetComponent<Image> ().sprite);
		Assert.False (Active ("ButtonLeft"));
		Tap ("ButtonRight");
		Wait (0.1f);
		// The second page holds only Hint_8 to Hint_11, and the right button is hidden there.
		Assert.Equal (new[] { 8, 9, 10, 11 }.Select (i => "Hint_" + i), Find ("ListParent").transform.Cast<Transform> ().Select (t => t.gameObject.name));
		Assert.True (Active ("ButtonLeft") && !Active ("ButtonRight"));
		Tap ("ButtonLeft");
		Wait (0.1f);
		Assert.True (Active ("Hint_1") && !Active ("ButtonLeft"));
	}

	[Fact]
	public void TheHintScreenFollowsTheLanguage () {
		Boot ("ja_JP.UTF-8");
		OpenHints ();
		Assert.Equal ("ヒント一覧", TextAt ("PageName"));
		// Under the Japanese locale the title and the list names switch to Japanese, and
		// ButtonHintLast has no sprite.
		Assert.StartsWith ("1. 洗面台", TextAt ("Hint_1/ListName"));
		Assert.Null (Find ("ButtonHintLast").GetComponent<Image> ().sprite);
	}

	[Fact]
	public void AWatchedVideoUnlocksTheFirstPartThenTheSecond () {
		OpenHints ();
		Tap ("Hint_3/ListName");
		Assert.True (Active ("Popup_ShowMovie(Clone)"));
		// OK plays a video, unlocks hint 3 and opens its first part, titled Hint1. watchMovie is
		// back to false afterwards.
		Tap ("ButtonOk");
		Wait (0.1f);
		Assert.Contains ("ad video", Lines);
		Assert.True (UserData.GetFlag ("HintOpen_3"));
		Assert.Equal ("Hint1", TextAt ("PageName"));
		Assert.False (AdController.watchMovie);
		Tap ("ButtonHintLast");
		// The second part stays hidden until a second video has been watched through the same
		// popup.
		Assert.False (Active ("HintLast"));
		Tap ("ButtonOk");
		Wait (0.1f);
		Assert.True (UserData.GetFlag ("LastHintOpen_3"));
		Assert.True (Active ("HintLast"));
		Assert.False (string.IsNullOrEmpty (TextAt ("LastText")));
	}

	[Fact]
	public void UnlockedPartsOpenWithNoVideo () {
		// With both flags set, both parts open with no popup and no video.
		UserData.SetFlag ("HintOpen_1");
		UserData.SetFlag ("LastHintOpen_1");
		OpenHints ();
		Tap ("Hint_1/ListName");
		Tap ("ButtonHintLast");
		Assert.True (Active ("HintLast"));
		Assert.DoesNotContain ("ad video", Lines);
		Assert.False (Active ("Popup_ShowMovie(Clone)"));
	}

	[Fact]
	public void WithNoVideoTheNoVideoPopupOpensAndCancelCloses () {
		// With no video available, Cancel just closes the popup, and OK opens the no-video popup
		// without unlocking the hint.
		IronSource.rewardedVideoAvailable = false;
		OpenHints ();
		Tap ("Hint_1/ListName");
		Tap ("ButtonCancel");
		Wait (0.1f);
		Assert.False (Active ("Popup_ShowMovie(Clone)"));
		Tap ("Hint_1/ListName");
		Tap ("ButtonOk");
		Wait (0.1f);
		Assert.True (Active ("Popup_NoMovie(Clone)"));
		Assert.False (UserData.GetFlag ("HintOpen_1"));
		Tap ("ButtonClose");
		Wait (0.1f);
		Assert.False (Active ("Popup_NoMovie(Clone)"));
	}

	[Fact]
	public void BackMovesBetweenTheListAndThePartsAndReturnsToTheGame () {
		UserData.SetFlag ("HintOpen_1");
		UserData.SetFlag ("LastHintOpen_1");
		// VisitRoom6 decides which room the game reopens in when leaving the hints.
		UserData.SetFlag ("VisitRoom6");
		OpenHints ();
		Tap ("Hint_1/ListName");
		Tap ("ButtonHintLast");
		// From the second part, ButtonBackFirst returns to the first part and ButtonBackList
		// returns to the list.
		Tap ("ButtonBackFirst");
		Assert.True (Active ("HintFirst"));
		Tap ("ButtonHintLast");
		Tap ("ButtonBackList");
		Assert.True (Active ("HintList"));
		Tap ("Hint_1/ListName");
		Tap ("ButtonBackHintList");
		Assert.True (Active ("HintList"));
		TapAndWait ("ButtonBack");
		Assert.Equal ("scene GameScene", LastScene ());
		Assert.True (Active ("Room6(Clone)"));
	}

	[Fact]
	public void TheMovieScreenShowsAVideoThenTheGameOverScreen () {
		LayoutController.ChangeScene ("MovieAdBeforeScene");
		Wait (1);
		// The movie screen plays the Thinking sound and hides the banner.
		Assert.Equal ("sound Thinking", Lines.Last (l => l.StartsWith ("sound")));
		Assert.Equal ("ad banner hidden", Lines.Last (l => l.StartsWith ("ad banner")));
		IronSource.rewardedVideoAvailable = false;
		// With no video, OK only opens the no-video popup. Once a video is available, OK leads to
		// the game-over screen and leaves watchMovie false.
		Tap ("ButtonOk");
		Assert.True (Active ("Popup_NoMovie(Clone)"));
		IronSource.rewardedVideoAvailable = true;
		TapAndWait ("ButtonOk");
		Assert.Equal ("scene GameOverScene", LastScene ());
		Assert.False (AdController.watchMovie);
	}

	[Fact]
	public void GameOverContinuesInTheStartingRoomAndShares () {
		UserData.SetFlag ("VisitRoom9");
		LayoutController.ChangeScene ("GameOverScene");
		Wait (1);
		// With VisitRoom9 set, the background is OpeningManga_6 and Continue reopens room 9.
		Assert.Equal ("OpeningManga_6", Find ("Background").GetComponent<Image> ().sprite.name);
		Tap ("ButtonTwitter");
		Assert.Contains ("share", Lines);
		TapAndWait ("ButtonContinue");
		Assert.True (Active ("Room9(Clone)"));
	}

	[Fact]
	public void TheClearScreensButtonsOpenTheTitleAndTheLinks () {
		Boot ("ja_JP.UTF-8");
		LayoutController.ChangeScene ("ClearScene");
		Wait (1);
		Tap ("ButtonReview");
		Tap ("ButtonOtherApp");
		Tap ("Banner");
		// Each of the three buttons logs its url once, in the order they were tapped.
		Assert.Equal (new[] { URL.GetStoreURL (), URL.CatHouseURL (), URL.VelreBexURL () }.Select (u => "url " + u), Lines.Where (l => l.StartsWith ("url ")));
		TapAndWait ("ButtonTop");
		Assert.Equal ("scene TitleScene", LastScene ());
	}

	[Fact]
	public void OutsideJapaneseTheClearScreenHidesTheOtherAppAndBanner () {
		LayoutController.ChangeScene ("ClearScene");
		Wait (1);
		// Outside Japanese the end mark shows ClearFinishMark, and the other-app button and the
		// banner are hidden.
		Assert.Equal ("ClearFinishMark", Find ("EndMark").GetComponent<Image> ().sprite.name);
		Assert.False (Active ("ButtonOtherApp") || Active ("Banner"));
	}
}
