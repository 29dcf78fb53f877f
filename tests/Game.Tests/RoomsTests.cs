/*
 * Walks the game screen through rooms 1 to 4: the first entry with its tutorial, moving between
 * rooms, close-ups and the down arrow, picking up and combining items, the speech bubble, each
 * room's puzzle, and the ads shown on entering. Each test seeds only the flags and bag it needs,
 * using SaveItems for the slots in order and EnterGame's arguments for flags, then taps objects by
 * name. Item numbers are read back slot by slot, so an assertion such as GetItemNumber (2) == 8
 * means slot 2 holds item 8.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The game screen with rooms 1 to 4: entering, moving, close-ups, items, the speech
/// bubble, the puzzles and the ads on entering.</summary>
public class RoomsTests : GameTest {

	[Fact]
	public void AFirstGameStartsInRoomTwoWithTheTutorialWhoseCloseShowsTheArrows () {
		// Six Next taps take the opening comic through to the game, and the one-second wait lets
		// the game scene settle.
		TapAndWait ("ButtonStart");
		for (int i = 0; i < 6; i++) {
			Tap ("ButtonNext");
		}
		Wait (1);
		Assert.True (UserData.GetFlag ("GameStart"));
		Assert.Contains ("sound game", Lines);
		Assert.True (Active ("Room2(Clone)"));
		Assert.True (Active ("Popup_Tutorial1(Clone)"));
		// While the tutorial popup is open the side arrows stay hidden. Closing it sets
		// TutorialFinish and brings both arrows back.
		Assert.False (Active ("LeftButton"));
		Tap ("ButtonClose");
		Wait (0.1f);
		Assert.True (UserData.GetFlag ("TutorialFinish"));
		Assert.True (Active ("LeftButton") && Active ("RightButton"));
	}

	[Theory]
	[InlineData ("VisitRoom6", 6)]
	[InlineData ("VisitRoom9", 9)]
	public void TheStartingRoomFollowsTheVisitFlags (string flag, int room) {
		// Both cases set VisitRoom6, and the second also sets VisitRoom9, which then wins and
		// starts in room 9.
		EnterGame (flag, "VisitRoom6");
		Assert.True (Active ("Room" + room + "(Clone)"));
	}

	[Fact]
	public void LeftAndRightLoopRoomsOneToFourWithEachTapLocked () {
		EnterGame ();
		TapAndWait ("LeftButton");
		Assert.True (Active ("Room1(Clone)"));
		// This tap moves from room 1 to room 4. The next tap comes only 0.5 s later, while the
		// move is still locked, so it is dropped and the screen stays in room 4.
		Tap ("LeftButton");
		Wait (0.5f);
		TapAndWait ("LeftButton");
		Assert.True (Active ("Room4(Clone)"));
		// Right from room 4 wraps round to room 1.
		TapAndWait ("RightButton");
		Assert.True (Active ("Room1(Clone)"));
		// A blackout that is running blocks the arrow, so the tap leaves the screen in room 1.
		BlackOutController.ToBlack (() => BlackOutController.FromBlack ());
		TapAndWait ("RightButton");
		Assert.True (Active ("Room1(Clone)"));
		Assert.False (Active ("Room2(Clone)"));
	}

	[Fact]
	public void ACloseUpShowsOnlyTheDownArrowWhichRebuildsTheRoom () {
		SaveItems (1);
		EnterGame ();
		TapAndWait ("LeftButton");
		GameObject room = Find ("Room1(Clone)");
		TapAndWait ("Toilet");
		Assert.True (Active ("Detail_Toilet(Clone)"));
		// A close-up hides both side arrows.
		Assert.False (Active ("LeftButton") || Active ("RightButton"));
		// A selected item and an open bubble are set up here so the down arrow's reset of both can
		// be checked.
		Select (1);
		Manager.ShowTapText ("OnClickKey");
		TapAndWait ("DownButton");
		Assert.False (Active ("Detail_Toilet(Clone)"));
		// The room object is a new instance, so the down arrow rebuilds the room rather than
		// showing the old one again.
		Assert.NotSame (room, Find ("Room1(Clone)"));
		// Going back clears the selection to 0, hides the bubble, restores the side arrows and
		// hides the down arrow.
		Assert.Equal (0, UserData.selectedItem);
		Assert.False (Active ("TextArea"));
		Assert.True (Active ("LeftButton") && !Active ("DownButton"));
		TapAndWait ("Toilet");
		// Going to the hints from a close-up and back returns to the room view, not to the
		// close-up.
		TapAndWait ("HintButton");
		TapAndWait ("ButtonBack");
		Assert.True (Active ("LeftButton") && Active ("RightButton") && !Active ("DownButton"));
	}

	[Fact]
	public void APickUpFillsTheFirstEmptySlotAndOpensTheGetItemPopup () {
		// Slot 2 is empty, so the paper fills it, skipping slot 3.
		SaveItems (3, 0, 5);
		EnterGame ();
		Tap ("Paper");
		Wait (0.1f);
		Assert.Equal (1, UserData.GetItemNumber (2));
		// The get-item popup shows the ItemGet sprite and the name of the new item, and the slot
		// shows its small Item sprite.
		Assert.Equal ("ItemGet_1", Find ("ItemImage").GetComponent<Image> ().sprite.name);
		Assert.Equal ("Paper", Find ("ItemName").GetComponent<TMPro.TextMeshProUGUI> ().text);
		Assert.Equal ("Item_1", Find ("Item_2").GetComponent<Image> ().sprite.name);
		Assert.Equal (TextOf ("GetItemPaper"), Text ());
	}

	[Fact]
	public void AFullBagSetsItemMaxShowsTheFullBagPopupAndLeavesTheItemOnEachPickUp () {
		// All six slots are full.
		SaveItems (2, 3, 4, 5, 6, 8);
		EnterGame ();
		Tap ("Paper");
		Wait (0.1f);
		Assert.True (UserData.GetFlag ("ItemMax"));
		// No slot holds item 1, so the paper was not added anywhere.
		Assert.DoesNotContain (1, Enumerable.Range (1, 6).Select (UserData.GetItemNumber));
		Assert.True (Active ("Popup_ItemMax(Clone)"));
		// The paper stays in the room and its pick-up flag stays unset, so the item can be taken
		// later.
		Assert.True (Active ("Paper") && !UserData.GetFlag ("GetItemPaper"));
		Tap ("ButtonClose");
		Wait (0.1f);
		TapAndWait ("Key");
		// Slot 5 holds item 6, which is what the key needs. Even then the full bag blocks the key
		// and shows the popup again.
		Select (5);
		Tap ("Key");
		Wait (0.1f);
		Assert.True (Active ("Popup_ItemMax(Clone)"));
		Assert.False (UserData.GetFlag ("GetItemKey"));
		Tap ("ButtonClose");
		Wait (0.1f);
		Assert.False (Active ("Popup_ItemMax(Clone)"));
	}

	[Fact]
	public void TappingASlotSelectsItsItemAndTappingItAgainEnlargesIt () {
		SaveItems (3, 5);
		EnterGame ();
		// The first tap on a slot selects its item and shows ItemSelect for that slot only.
		Select (2);
		Assert.Equal (5, UserData.selectedItem);
		Assert.True (Active ("ItemSelect_2") && !Active ("ItemSelect_1"));
		// A second tap on the same slot opens the enlarged view with that item's ItemGet sprite.
		Select (2);
		Wait (0.1f);
		Assert.Equal ("ItemGet_5", Find ("ItemImage").GetComponent<Image> ().sprite.name);
	}

	[Fact]
	public void UsingAnItemEmptiesItsSlotOrKeepsItAsTheCallerSays () {
		SaveItems (3, 7);
		EnterGame ();
		UserData.SetFlag ("ItemMax");
		Select (1);
		// UseItem (false) keeps the item in its slot but still clears the selection and ItemMax.
		Manager.UseItem (false);
		Assert.Equal (3, UserData.GetItemNumber (1));
		Assert.Equal (0, UserData.selectedItem);
		Assert.False (UserData.GetFlag ("ItemMax"));
		Select (2);
		// UseItem (true) empties the slot.
		Manager.UseItem (true);
		Assert.Equal (0, UserData.GetItemNumber (2));
	}

	/// <summary>Enlarges the item in one slot, selects the item in another, then taps the enlarged one.</summary>
	static void TapPopupItemWithPartner (int enlarged, int selected) {
		Select (enlarged);
		Select (enlarged);
		// The wait lets the enlarged popup open before the partner slot is selected.
		Wait (0.1f);
		Select (selected);
		Tap ("ItemImage");
	}

	[Fact]
	public void TheHookWithThePipeGivesTheHookPipe () {
		SaveItems (4, 5);
		EnterGame ();
		TapPopupItemWithPartner (1, 2);
		Wait (0.1f);
		// Hook 4 with pipe 5 gives item 6 in the enlarged slot and empties the partner slot.
		Assert.Equal (new[] { 6, 0 }, new[] { UserData.GetItemNumber (1), UserData.GetItemNumber (2) });
		Assert.Equal ("ItemGet_6", Find ("ItemImage").GetComponent<Image> ().sprite.name);
		Assert.Equal (TextOf ("GetItemHookPipe"), Text ());
	}

	[Fact]
	public void AnItemCombinesOnlyWithItsPartner () {
		SaveItems (4, 3);
		EnterGame ();
		TapPopupItemWithPartner (1, 2);
		// Item 4 with item 3 is no pair, so both slots are left unchanged.
		Assert.Equal (new[] { 4, 3 }, new[] { UserData.GetItemNumber (1), UserData.GetItemNumber (2) });
	}

	[Fact]
	public void TheSpeechBubbleShowsTheLanguagesTextAndSoundAndATapHidesIt () {
		Boot ("ja_JP.UTF-8");
		EnterGame ();
		TapAndWait ("Key");
		Tap ("Key");
		// Under the Japanese locale the bubble shows the Japanese line for the key.
		Assert.Equal ("手が届かないみたいだ", Text ());
		Tap ("TextArea");
		Assert.False (Active ("TextArea"));
		// GetItemHookPipe logs the item_get sound.
		Manager.ShowTapText ("GetItemHookPipe");
		Assert.Equal ("sound item_get", Lines.Last ());
		Tap ("TextArea");
		// OnlySEJail only logs the jail sound and leaves the bubble hidden.
		Manager.ShowTapText ("OnlySEJail");
		Assert.Equal ("sound jail", Lines.Last ());
		Assert.False (Active ("TextArea"));
	}

	[Fact]
	public void RoomOnesLampPuzzleOpensTheSinkDoor () {
		EnterGame ();
		TapAndWait ("LeftButton");
		TapAndWait ("SinkDoorPanel");
		// Button_1 is tapped five times, Button_2 three times and Button_3 four times before OK.
		foreach (int button in new[] { 1, 1, 1, 1, 1, 2, 2, 2, 3, 3, 3, 3 }) {
			Tap ("Button_" + button);
		}
		Tap ("ButtonOk");
		Assert.True (UserData.GetFlag ("R2SinkQuestClear"));
		Assert.Equal (TextOf ("R2SinkQuestClear"), Text ());
		TapAndWait ("ButtonBatsu");
		// Closing the close-up shows the sink door open in the room.
		Assert.True (Active ("SinkDoorOpenObject"));
	}

	[Fact]
	public void AWrongLampAnswerTurnsTheLampsOff () {
		EnterGame ();
		TapAndWait ("LeftButton");
		TapAndWait ("SinkDoorPanel");
		Tap ("Button_1");
		// Each tapped button lights its green lamp, and a wrong OK turns it off again.
		Assert.True (Active ("GreenLanp_1"));
		Tap ("ButtonOk");
		Assert.False (Active ("GreenLanp_1"));
		Assert.False (UserData.GetFlag ("R2SinkQuestClear"));
		Assert.Equal (TextOf ("R2SinkQuestFailure"), Text ());
	}

	[Fact]
	public void TheSinkGivesTheDriverOnceTheTapeIsOff () {
		EnterGame ("R2SinkQuestClear");
		TapAndWait ("LeftButton");
		TapAndWait ("Sink");
		// The driver stays hidden until the tape is removed.
		Assert.False (Active ("Driver"));
		Tap ("Tape");
		Tap ("Driver");
		// The driver goes into slot 1 as item 3 and leaves the scene.
		Assert.Equal (3, UserData.GetItemNumber (1));
		Assert.False (Active ("Driver"));
	}

	[Fact]
	public void ThePipeTakesTheWrenchThenOpensItsHoleForTheIronRod () {
		SaveItems (11);
		EnterGame ("R2SinkQuestClear");
		TapAndWait ("LeftButton");
		TapAndWait ("Sink");
		TapAndWait ("HoleClose");
		// The first tap on HoleClose inside the close-up does not open it, because the screws come
		// first.
		Tap ("HoleClose");
		Tap ("ScrewLeft");
		// Without the wrench the screw stays.
		Assert.True (Active ("ScrewLeft"));
		Select (1);
		// With the wrench selected, ScrewRight goes, and the wrench stays in slot 1.
		Tap ("ScrewLeft");
		Assert.False (Active ("ScrewRight"));
		Assert.Equal (11, UserData.GetItemNumber (1));
		Tap ("HoleClose");
		Tap ("IronRod");
		// With the screws off, the hole opens and the iron rod goes into slot 2 as item 8.
		Assert.Equal (8, UserData.GetItemNumber (2));
	}

	[Fact]
	public void TheHandrailCodeGivesThePipeAndAWrongCodeResets () {
		EnterGame ();
		TapAndWait ("LeftButton");
		TapAndWait ("Handrail1");
		// These six taps fail, and the five taps that follow, 1 2 2 1 2, clear the lock. The
		// failure therefore drops the earlier input rather than keeping it.
		foreach (int button in new[] { 1, 2, 2, 1, 1, 2 }) {
			Tap ("Button" + button);
		}
		Tap ("ButtonOk");
		Assert.False (UserData.GetFlag ("R2HandrailQuestClear"));
		Assert.Equal (TextOf ("R2HandrailQuestFailure"), Text ());
		foreach (int button in new[] { 1, 2, 2, 1, 2 }) {
			Tap ("Button" + button);
		}
		Tap ("ButtonOk");
		Assert.True (UserData.GetFlag ("R2HandrailQuestClear"));
		// Lod2 then gives item 5, the pipe, into slot 1.
		Tap ("Lod2");
		Assert.Equal (5, UserData.GetItemNumber (1));
	}
}

/// <summary>Rooms 2 to 4 and the ads on entering the game.</summary>
public class RoomsTwoToFourTests : GameTest {

	/// <summary>
	/// Covers the key in room 2, the bowl clip, the bomb wall in room 3, the plate in room 4, and
	/// the interstitial ads on entering the game and on pausing.
	/// </summary>
	[Fact]
	public void TheKeyNeedsTheHookPipeAndOpensTheFenceDoorToRoomFive () {
		SaveItems (5, 6);
		EnterGame ();
		TapAndWait ("Key");
		Tap ("Key");
		// Tapping with nothing selected and tapping with the plain pipe, item 5, each give their
		// own line.
		Assert.Equal (TextOf ("OnClickKey"), Text ());
		Select (1);
		Tap ("Key");
		Assert.Equal (TextOf ("UseItemPipe_Key"), Text ());
		Select (2);
		Tap ("Key");
		// Only the hook pipe in slot 2 reaches the key, which goes into slot 3 as item 7.
		Assert.Equal (7, UserData.GetItemNumber (3));
		TapAndWait ("ButtonBatsu");
		Select (3);
		Tap ("FenceDoorClose");
		// After 1.5 s the key is used up and the fence door has slid to x 230, which opens the way
		// through DoorOpenCollider.
		Wait (1.5f);
		Assert.Equal (0, UserData.GetItemNumber (3));
		Assert.Equal (230, Find ("FenceDoorClose").transform.localPosition.x);
		TapAndWait ("DoorOpenCollider");
		Assert.True (Active ("Room5(Clone)"));
	}

	[Fact]
	public void APipeOnTheBowlPlaysTheBowlClipWhichEndsInTheMovieScreen () {
		SaveItems (5);
		EnterGame ();
		Tap ("Bowl1");
		// Without the pipe the bowl plays no clip.
		Assert.False (Active ("BowlAnimation"));
		Select (1);
		Tap ("Bowl1");
		// With the pipe the clip plays the stupid sound and after 1.5 s opens the movie screen.
		Wait (1.5f);
		Assert.Contains ("sound stupid", Lines);
		Assert.Equal ("scene MovieAdBeforeScene", LastScene ());
	}

	[Fact]
	public void RoomThreesBombPuzzleBlastsTheWayToRoomSix () {
		SaveItems (3, 8);
		EnterGame ();
		TapAndWait ("RightButton");
		Tap ("WoodRod");
		// Slots 1 and 2 are full, so the wood rod lands in slot 3 as item 2.
		Assert.Equal (2, UserData.GetItemNumber (3));
		Tap ("WhiteCat");
		Assert.Equal (TextOf ("OnClickWhiteCat"), Text ());
		TapAndWait ("WallQuest1");
		// Each of the first four Wall5 taps hides the next of Wall1 to Wall4.
		for (int i = 1; i <= 4; i++) {
			Tap ("Wall5");
			Assert.False (Active ("Wall" + i));
		}
		Tap ("Wall5");
		// The fifth tap shows the dial buttons without Button_3. The iron rod, item 8 in slot 2,
		// in the red hole adds Button_3.
		Assert.True (Active ("Buttons") && !Active ("Button_3"));
		Select (2);
		Tap ("RedHole");
		Assert.True (Active ("Button_3"));
		foreach (int button in new[] { 1, 1, 1, 1, 2, 2, 2, 2, 2, 2, 3, 3, 3, 3, 3, 3 }) {
			Tap ("Button_" + button);
		}
		// The first OK sets R3BomQuestClear. The second OK sets off the blast, which takes 2 s.
		Tap ("ButtonOk");
		Assert.True (UserData.GetFlag ("R3BomQuestClear"));
		Tap ("ButtonOk");
		Wait (2);
		Assert.Contains ("sound explosion", Lines);
		TapAndWait ("Hole");
		Assert.True (Active ("Room6(Clone)"));
		GoToRoom (3);
		// Coming back to room 3 does not play the explosion again. The hole image replaces the
		// hole object, the cat is gone, and no error line is logged.
		Assert.Equal (1, Count ("sound explosion"));
		Assert.True (Active ("HoleImage") && !Active ("HoleObject") && !Active ("WhiteCat"));
		Assert.DoesNotContain (Lines, l => l.StartsWith ("error"));
		TapAndWait ("HoleImage");
		Assert.True (Active ("Room6(Clone)"));
	}

	[Fact]
	public void WrongBombDialsTurnBack () {
		EnterGame ();
		// WallClickCount set to 5 takes the place of the five wall taps.
		UserData.SetInt ("WallClickCount", 5);
		TapAndWait ("RightButton");
		TapAndWait ("WallQuest2");
		for (int i = 0; i < 7; i++) {
			Tap ("Button_1");
		}
		TapAndWait ("ButtonOk");
		Assert.False (UserData.GetFlag ("R3BomQuestClear"));
		Assert.Equal (TextOf ("R3BomQuestFailure"), Text ());
		// A failed answer turns RodMove_1 back to 0 degrees.
		Assert.Equal (0, Find ("RodMove_1").transform.eulerAngles.z);
		Tap ("Button_1");
		// One more tap after the failure reads back as answer 2 for dial 1.
		Assert.Equal (2, UserData.GetBomQuestAnswer (1));
	}

	[Fact]
	public void RoomFourGivesTheHookAndTheDriverFreesThePlate () {
		SaveItems (3);
		EnterGame ();
		TapAndWait ("LeftButton");
		TapAndWait ("LeftButton");
		TapAndWait ("Bed");
		Tap ("Hook");
		// Slot 1 holds the driver, so the hook goes into slot 2 as item 4.
		Assert.Equal (4, UserData.GetItemNumber (2));
		TapAndWait ("ButtonBatsu");
		TapAndWait ("PlateClickObject");
		Tap ("Plate");
		// Without the driver the plate stays.
		Assert.True (Active ("Plate"));
		Select (1);
		// The driver on ScrewLeft removes ScrewRight, and the plate can then be taken.
		Tap ("ScrewLeft");
		Assert.False (Active ("ScrewRight"));
		Tap ("Plate");
		Assert.False (Active ("Plate"));
		TapAndWait ("ButtonBatsu");
		// The plate stays gone after the close-up is closed.
		Assert.False (Active ("Plate"));
		Assert.True (Active ("Room4(Clone)"));
	}

	[Fact]
	public void EnteringShowsTheBannerAndAnInterstitialAtTheFifthHintVisit () {
		// A showHintCount of 5 makes entering the game show an interstitial and reset the count to
		// 0. The last banner line logged is shown.
		UserData.SetInt ("showHintCount", 5);
		EnterGame ();
		Assert.Contains ("ad interstitial", Lines);
		Assert.Equal ("ad banner shown", Lines.Last (l => l.StartsWith ("ad banner")));
		Assert.Equal (0, UserData.GetInt ("showHintCount"));
	}

	[Fact]
	public void TheSecondPauseShowsAnInterstitial () {
		EnterGame ();
		// In the game screen the first pause shows no ad.
		Engine.Pause ();
		Wait (0.1f);
		Assert.DoesNotContain ("ad interstitial", Lines);
		// The second pause shows an interstitial and resets PausedCount to 0.
		Engine.Pause ();
		Wait (0.1f);
		Assert.Contains ("ad interstitial", Lines);
		Assert.Equal (0, UserData.GetInt ("PausedCount"));
	}
}
