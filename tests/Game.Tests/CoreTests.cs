/*
 * Checks the shared pieces the scene tests depend on: ObjectController's lookup of named objects,
 * how ClickEvent routes one tap to its handlers, how long BlackOutController takes, how Sound's
 * switch silences playback and is saved, and how UserData reads flags and counts. Counts of logged
 * lines are compared against a value read first, because earlier steps in a test may already have
 * logged some.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>The rules of the core classes: ObjectController, ClickEvent, BlackOutController, Sound,
/// AdController's pause count and UserData.</summary>
public class CoreTests : GameTest {

	[Fact]
	public void GetAllGameObjectGivesAFreshDictionaryWithInactiveObjects () {
		// front keeps the dictionary from the first call. After the second call it still has
		// ButtonStart and still lacks Logo, so each call builds a new dictionary rather than
		// refilling the old one.
		ObjectController.GetAllGameObject (GameObject.Find ("CanvasFront"));
		Dictionary<string, GameObject> front = ObjectController.ObjectGO;
		ObjectController.GetAllGameObject (GameObject.Find ("CanvasBack"));
		Assert.True (front.ContainsKey ("ButtonStart"));
		Assert.False (front.ContainsKey ("Logo"));
		Assert.True (ObjectController.ObjectGO.ContainsKey ("Logo"));
		// SoundOFF is in the dictionary even though it is inactive, so inactive objects are
		// collected too.
		Assert.False (front ["SoundOFF"].activeSelf);
	}

	[Fact]
	public void ATapReachesPressReleaseAndClickAndCanSoundDecidesTheTapSound () {
		GameObject button = new GameObject ("Probe");
		var calls = new List<string> ();
		// Only the press handler keeps its default sound setting, and the single tap adds exactly
		// one pyoko line.
		ClickEvent.SetOnClickEvent (button, () => calls.Add ("click"), canSound: false);
		ClickEvent.SetOnPressEvent (button, () => calls.Add ("press"));
		// The release handler is given 0.5f, and its entry appears only after Wait (0.5f). Press
		// and click fire on the tap itself.
		ClickEvent.SetOnReleaseEvent (button, () => calls.Add ("release"), false, 0.5f);
		int before = Count ("sound pyoko");
		Tap ("Probe");
		Assert.Equal (new[] { "press", "click" }, calls);
		Assert.Equal (before + 1, Count ("sound pyoko"));
		Wait (0.5f);
		Assert.Equal (new[] { "press", "click", "release" }, calls);
	}

	[Fact]
	public void ToBlackRunsItsActionOnlyOnceBlackAndIsBlackOutingSpansTheBlackout () {
		bool ran = false;
		BlackOutController.ToBlack (() => ran = true);
		// At 0.1 s the action has not run yet but the blackout has already begun. By 0.3 s the
		// screen is fully black and the action has run.
		Wait (0.1f);
		Assert.False (ran);
		Assert.True (BlackOutController.isBlackOuting);
		Wait (0.2f);
		Assert.True (ran);
		// FromBlack keeps isBlackOuting true while the fade back is under way, and clears it by
		// 0.3 s.
		BlackOutController.FromBlack ();
		Wait (0.1f);
		Assert.True (BlackOutController.isBlackOuting);
		Wait (0.2f);
		Assert.False (BlackOutController.isBlackOuting);
	}

	[Fact]
	public void WithSoundOffNothingPlaysAndTheSettingIsReadBack () {
		string file = Path.GetTempFileName ();
		// Both boots read the same prefs file, so the second boot shows that the sound setting is
		// reloaded from disk.
		Boot (prefsFile: file);
		Sound.SetSoundDisable ();
		int before = Lines.Count;
		Sound.PlaySE ("pyoko");
		Sound.PlayBGM ("game");
		Assert.Equal (before, Lines.Count);
		Boot (prefsFile: file);
		Assert.False (Sound.isEnable);
		File.Delete (file);
	}

	[Fact]
	public void EachPauseAddsOneToPausedCount () {
		Engine.Pause ();
		Engine.Pause ();
		// Both Pause calls come before any game screen is open, so here nothing resets the count.
		Assert.Equal (2, UserData.GetInt ("PausedCount"));
	}

	[Fact]
	public void UserDataReadsMissingKeysAsFalseOrZeroAndOnlyAStoredOneAsTrue () {
		Assert.False (UserData.GetFlag ("Missing"));
		Assert.Equal (0, UserData.GetInt ("Missing"));
		// PlayerPrefs is written directly with 2. GetFlag reads that as false, so only a stored 1,
		// as SetFlag writes, counts as true.
		PlayerPrefs.SetInt ("Two", 2);
		Assert.False (UserData.GetFlag ("Two"));
		UserData.SetFlag ("One");
		Assert.True (UserData.GetFlag ("One"));
	}
}
