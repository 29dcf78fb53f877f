/*
 * Checks the start of the game: the one-time boot, the title screen with its review, continue and
 * sound popups, and the opening and ending comics. Title reloads go through
 * LayoutController.ChangeScene followed by a one-second wait so the scene can settle. Play counts
 * and flags are set through UserData before the reload, so the title reads them when it opens.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>The start: boot, title screen, its popups and the comics.</summary>
public class StartTests : GameTest {

	[Fact]
	public void BootSetsUpOnceThenTheTitleFollowsWithSoundAndTheBanner () {
		Assert.True (Initializer.isInitialized);
		// Booting logs exactly the boot scene, the title scene and the banner, in that order.
		Assert.Equal (new[] { "scene BootScene", "scene TitleScene", "ad banner shown" }, Lines);
		Assert.NotNull (GameObject.Find ("Sound"));
		Assert.NotNull (GameObject.Find ("AdController"));
		// Sound and AdController remain, while the Initializer object is gone.
		Assert.Null (GameObject.Find ("Initializer"));
	}

	[Fact]
	public void EveryThirdPlayOpensTheReviewPopupWhoseReviewOpensTheStore () {
		// The boot counts as play 1. Setting 2 and reloading the title makes it 3, a multiple of
		// three, so the review popup opens.
		Assert.Equal (1, UserData.GetPlayCount ());
		UserData.SetInt ("PlayCount", 2);
		LayoutController.ChangeScene ("TitleScene");
		Wait (1);
		Assert.True (Active ("Popup_Review(Clone)"));
		Tap ("ButtonReview");
		Wait (0.1f);
		Assert.Contains ("url " + URL.GetStoreURL (), Lines);
		// Choosing review opens the store, sets the flag that blocks the popup from then on, and
		// closes the popup.
		Assert.True (UserData.IsGetNoReviewPopup ());
		Assert.False (Active ("Popup_Review(Clone)"));
	}

	[Theory]
	[InlineData (false, 5, true)]
	[InlineData (false, 4, false)]
	[InlineData (true, 5, false)]
	public void TheReviewCadenceKeepsToEveryThirdPlayAndTheNeverAgainFlag (bool answered, int playCount, bool opens) {
		UserData.SetGetNoReviewPopup (answered);
		UserData.SetInt ("PlayCount", playCount);
		LayoutController.ChangeScene ("TitleScene");
		Wait (1);
		Assert.Equal (opens, Active ("Popup_Review(Clone)"));
	}

	[Fact]
	public void TheTitleTakesTheOverseasSpritesOnlyOutsideJapanese () {
		// Outside Japanese the logo and buttons take the named overseas sprites. Under the
		// Japanese locale these sprites are null.
		Assert.Equal ("Logo", Find ("Logo").GetComponent<SpriteRenderer> ().sprite.name);
		Assert.Equal ("ButtonContinue", Find ("ButtonContinue").GetComponent<UnityEngine.UI.Image> ().sprite.name);
		Boot ("ja_JP.UTF-8");
		Assert.Null (Find ("Logo").GetComponent<SpriteRenderer> ().sprite);
		Assert.Null (Find ("ButtonStart").GetComponent<UnityEngine.UI.Image> ().sprite);
	}

	[Fact]
	public void TheSoundSwitchTurnsSoundOffAndOnAndLastsToTheNextRun () {
		string file = Path.GetTempFileName ();
		Boot (prefsFile: file);
		// The switch turns sound off and swaps to SoundOFF, and the setting is reloaded from the
		// same prefs file on the next boot.
		Tap ("SoundON");
		Assert.False (Sound.isEnable);
		Assert.True (Active ("SoundOFF"));
		Boot (prefsFile: file);
		Assert.False (Sound.isEnable);
		Assert.False (Active ("SoundON"));
		Tap ("SoundOFF");
		Assert.True (Sound.isEnable);
		Assert.True (Active ("SoundON"));
		File.Delete (file);
	}

	[Fact]
	public void ANewPlayerStartsWithTheOpeningComic () {
		TapAndWait ("ButtonStart");
		Assert.Equal ("scene MangaScene", LastScene ());
	}

	[Fact]
	public void AReturningPlayerIsAskedWhetherToStartOver () {
		UserData.SetFlag ("GameStart");
		// A returning player with GameStart set and an item in slot 1.
		UserData.SetInt ("Item1", 3);
		Tap ("ButtonStart");
		Wait (0.1f);
		// No closes the popup and stays on the title.
		Tap ("ButtonNo");
		Wait (0.1f);
		Assert.False (Active ("Popup_Continue(Clone)"));
		Tap ("ButtonStart");
		Wait (0.1f);
		// Yes clears GameStart and the items, then opens the comic.
		TapAndWait ("ButtonYes");
		Assert.Equal ("scene MangaScene", LastScene ());
		Assert.False (UserData.GetFlag ("GameStart"));
		Assert.Equal (0, UserData.GetItemNumber (1));
	}

	[Fact]
	public void ContinueGoesToTheGameOrToTheComicForANewPlayer () {
		// Without GameStart, Continue opens the comic as Start does. With it set, Continue goes
		// straight to the game.
		TapAndWait ("ButtonContinue");
		Assert.Equal ("scene MangaScene", LastScene ());
		UserData.SetFlag ("GameStart");
		LayoutController.ChangeScene ("TitleScene");
		Wait (1);
		TapAndWait ("ButtonContinue");
		Assert.Equal ("scene GameScene", LastScene ());
	}

	[Fact]
	public void TheOpeningSlidesSixPanelsThenOpensTheGame () {
		TapAndWait ("ButtonStart");
		Assert.False (Active ("ButtonReturn"));
		// Each Next slides the comic 1000 to the left, so after five taps it is at -5000 and
		// Return moves it back to -4000.
		for (int i = 1; i <= 5; i++) {
			Tap ("ButtonNext");
		}
		Wait (1);
		Assert.Equal (-5000, Find ("Opening").transform.localPosition.x);
		TapAndWait ("ButtonReturn");
		Assert.Equal (-4000, Find ("Opening").transform.localPosition.x);
		// Two more Next taps reach the last panel and then open the game.
		Tap ("ButtonNext");
		TapAndWait ("ButtonNext");
		Assert.Equal ("scene GameScene", LastScene ());
	}

	[Fact]
	public void TheEndingHasTwoPanelsThenOpensTheClearScreen () {
		// With GameClear set, Start shows the two-panel ending instead of the opening.
		UserData.SetFlag ("GameClear");
		TapAndWait ("ButtonStart");
		Assert.False (Active ("Opening"));
		TapAndWait ("ButtonNext");
		Assert.Equal (-1000, Find ("Ending").transform.localPosition.x);
		TapAndWait ("ButtonNext");
		Assert.Equal ("scene ClearScene", LastScene ());
	}

	[Fact]
	public void ReturnOnTheFirstPanelStaysThere () {
		TapAndWait ("ButtonStart");
		// OnClickButtonReturn is called directly because the Return button is hidden on the first
		// panel. The call leaves the comic at x 0.
		Find ("MangaSceneManager").GetComponent<MangaSceneManager> ().OnClickButtonReturn ();
		Wait (1);
		Assert.Equal (0, Find ("Opening").transform.localPosition.x);
		Assert.False (Active ("ButtonReturn"));
	}

	[Fact]
	public void PressingTheComicsButtonShrinksItWithTheTapSoundAndReleasingGrowsItBack () {
		TapAndWait ("ButtonStart");
		EventTrigger trigger = Find ("ButtonNext").GetComponent<EventTrigger> ();
		int before = Count ("sound pyoko");
		// The PointerDown callback is called directly. It shrinks the button to scale 90 and logs
		// a tap sound, and PointerUp brings it back to 100.
		trigger.triggers.First (e => e.eventID == EventTriggerType.PointerDown).callback.Invoke (null);
		Wait (0.3f);
		Assert.Equal (90, Find ("ButtonNext").transform.localScale.x);
		Assert.True (Count ("sound pyoko") > before);
		trigger.triggers.First (e => e.eventID == EventTriggerType.PointerUp).callback.Invoke (null);
		Wait (0.3f);
		Assert.Equal (100, Find ("ButtonNext").transform.localScale.x);
	}
}
