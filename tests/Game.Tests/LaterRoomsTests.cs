/*
 * Plays through rooms 5 to 9 by tapping named objects and waiting out their animations. The tests
 * then read back UserData flags and item slots, whether objects are active, transform positions,
 * and the logged sound and scene lines. SaveItems fills the bag slot by slot and EnterGame's
 * arguments set flags, so each test starts right at the puzzle it covers. Each wait is sized to
 * outlast the animation before it; a shorter one would read a state halfway through the animation.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Rooms 5 to 9, their close-ups, the boss and the two endings.</summary>
public class LaterRoomsTests : GameTest {

	[Fact]
	public void RoomFivesBowlFadesInAndOutAndTheMusicComesBack () {
		EnterGame ();
		GoToRoom (5);
		AudioSource bgm = Find ("Sound").GetComponent<AudioSource> ();
		// After 1.1 s the Katudon sound has played, the background music is stopped, and BowlAnim
		// is fully opaque.
		Tap ("Bowl1");
		Wait (1.1f);
		Assert.Contains ("sound Katudon", Lines);
		Assert.False (bgm.isPlaying);
		Assert.Equal (1, Find ("BowlAnim").GetComponent<SpriteRenderer> ().color.a);
		// The music is still off at 1.05 s, when the text has faded to alpha 0. It is back 0.2 s
		// later, once BowlAnim has been hidden, so the music returns only after the fade-out ends.
		Tap ("BowlAnim");
		Wait (1.05f);
		Assert.Equal (0, Find ("BowlAnimText").GetComponent<SpriteRenderer> ().color.a);
		Assert.False (bgm.isPlaying);
		Wait (0.2f);
		Assert.True (bgm.isPlaying);
		Assert.False (Active ("BowlAnim"));
		TapAndWait ("Bowl2");
		Assert.True (Active ("Detail_Bowl(Clone)"));
		TapAndWait ("ButtonBatsu");
		// The fence leads back to room 2.
		TapAndWait ("Fence");
		Assert.True (Active ("Room2(Clone)"));
	}

	[Fact]
	public void TheHoleOpensWithTheDriverAndFourDigsGiveTheScrew () {
		SaveItems (3);
		EnterGame ();
		GoToRoom (5);
		TapAndWait ("Hole1");
		// With nothing selected the tap leaves HoleClose in place. Only with slot 1, the driver
		// item 3, selected does the tap open it.
		Tap ("HoleClose");
		Assert.True (Active ("HoleClose"));
		Select (1);
		Tap ("HoleClose");
		// Each Soil tap shows the next of Soil1 to Soil4 in turn, and the Screw stays hidden until
		// all four are shown.
		for (int i = 1; i <= 4; i++) {
			Assert.False (Active ("Screw"));
			Tap ("Soil");
			Assert.True (Active ("Soil" + i));
		}
		Tap ("Screw");
		// The screw lands in slot 2 as item 10, so slot 1 is still taken after the driver is used.
		Assert.Equal (10, UserData.GetItemNumber (2));
		TapAndWait ("ButtonBatsu");
		Assert.True (Active ("Hole2"));
		GoToRoom (2);
		// The open hole carries over to room 2 as HoleOpen1.
		Assert.True (Active ("HoleOpen1"));
	}

	[Fact]
	public void RoomSixsBoxCyclesAndEachPipeOpensAtItsPosition () {
		EnterGame ();
		GoToRoom (6);
		Assert.True (UserData.GetFlag ("VisitRoom6"));
		// Each pass checks that the two wrong pipes open no close-up, then opens the right one,
		// then taps Box to move it on. The order centre, right, left follows the box through its
		// three positions.
		foreach (var (pipe, detail) in new[] { ("PipeCenter", "Detail_PipingCenter(Clone)"), ("PipeRight", "Detail_PipingRight(Clone)"), ("PipeLeft", "Detail_PipingLeft(Clone)") }) {
			foreach (string other in new[] { "PipeLeft", "PipeCenter", "PipeRight" }.Where (p => p != pipe)) {
				Tap (other);
				Wait (0.6f);
				Assert.False (Active ("ButtonBatsu"));
			}
			TapAndWait (pipe);
			Assert.True (Active (detail));
			TapAndWait ("ButtonBatsu");
			Tap ("Box");
			Wait (0.6f);
		}
		// Three Box taps bring it back to x 0, where PipeCenter opened. One more tap gives 210,
		// the PipeRight position, and that value survives leaving for room 7 and coming back.
		Assert.Equal (0, Find ("Box").transform.localPosition.x);
		Tap ("Box");
		Wait (0.6f);
		Assert.Equal (210, Find ("Box").transform.localPosition.x);
		GoToRoom (7);
		GoToRoom (6);
		Assert.Equal (210, Find ("Box").transform.localPosition.x);
	}

	[Fact]
	public void TheValveGoesIntoTheCentrePipeAndTurnsOnce () {
		SaveItems (9);
		EnterGame ();
		GoToRoom (6);
		TapAndWait ("PipeCenter");
		Select (1);
		// Using the valve, item 9, in the Hole empties slot 1.
		Tap ("Hole");
		Assert.Equal (0, UserData.GetItemNumber (1));
		Tap ("Valve");
		// The second tap comes 0.3 s into the turn, and the valve still ends at 90 degrees, so it
		// turns only once.
		Wait (0.3f);
		Tap ("Valve");
		Wait (0.6f);
		Assert.Equal (90, Find ("Valve").transform.eulerAngles.z);
		Assert.True (UserData.GetFlag ("OnClickValve"));
		TapAndWait ("ButtonBatsu");
		Assert.True (Active ("Valve"));
	}

	[Fact]
	public void TheSwitchBoardCodeOpensItForTheValveAndTheSwitch () {
		EnterGame ();
		GoToRoom (7);
		TapAndWait ("SwitchBoardClose");
		// Four taps bring Panel_1 back to its first sprite, so each panel cycles through four
		// sprites.
		for (int i = 0; i < 4; i++) {
			Tap ("Panel_1");
		}
		Assert.Equal ("SwitchBoard_Panel_1", Find ("Panel_1").GetComponent<SpriteRenderer> ().sprite.name);
		Tap ("Panel_2");
		Tap ("ButtonOk");
		Assert.Equal (TextOf ("R7CordQuestFailure"), Text ());
		// After a wrong answer Panel_2 is back on its first sprite.
		Assert.Equal ("SwitchBoard_Panel_1", Find ("Panel_2").GetComponent<SpriteRenderer> ().sprite.name);
		// The sequence shown here is the one that sets R7CordQuestClear.
		foreach (string panel in new[] { "Panel_2", "Panel_2", "Panel_3" }) {
			Tap (panel);
		}
		Tap ("ButtonOk");
		Assert.True (UserData.GetFlag ("R7CordQuestClear"));
		// The valve then comes out into slot 1 as item 9.
		Tap ("Valve");
		Assert.Equal (9, UserData.GetItemNumber (1));
		Tap ("SwitchOff");
		Assert.True (Active ("SwitchOn"));
		Assert.Contains ("sound lever", Lines);
	}

	[Fact]
	public void WithTheValveTurnedTheSwitchFreesThePrisonOnce () {
		EnterGame ("OnClickValve", "OnClickSwitch");
		GoToRoom (7);
		// With both flags already set, one second in room 7 is enough to mark ShowBossAnimationEnd
		// and reload GameScene.
		Wait (1);
		Assert.True (UserData.GetFlag ("ShowBossAnimationEnd"));
		Assert.Equal ("scene GameScene", LastScene ());
		GoToRoom (7);
		// On the next visit the prison front sits raised at y 600 and the boss is gone.
		Assert.Equal (600, Find ("PrisonFront").transform.localPosition.y);
		Assert.False (Active ("BossCatObject"));
	}

	[Fact]
	public void TheSwitchWithoutTheValveShocksAndEndsInTheMovieScreen () {
		EnterGame ("OnClickSwitch");
		GoToRoom (7);
		Tap ("Body");
		Assert.Equal (TextOf ("OnClickBoss"), Text ());
		Tap ("WhiteCat");
		Assert.Equal (TextOf ("OnClickWhiteCat"), Text ());
		Tap ("Water");
		Assert.Equal (TextOf ("OnClickWater"), Text ());
		// After three seconds the shock sound has played and the movie screen is open.
		Wait (3);
		Assert.Contains ("sound biribiri", Lines);
		Assert.Equal ("scene MovieAdBeforeScene", LastScene ());
		// OnClickSwitch is cleared, so a later try starts with the switch off again.
		Assert.False (UserData.GetFlag ("OnClickSwitch"));
	}

	[Fact]
	public void AfterTheBossRoomEightsManholeLeadsToRoomNine () {
		EnterGame ("ShowBossAnimation");
		GoToRoom (8);
		Assert.True (Active ("BossCatObject") && Active ("Fukidashi"));
		// After the boss, room 8 shows the boss with its speech bubble, and the Box sits at x 290.
		Assert.Equal (290, Find ("Box").transform.localPosition.x);
		Tap ("Hole1");
		TapAndWait ("Hole2");
		Assert.True (Active ("Room9(Clone)"));
	}

	[Fact]
	public void RoomNinesPanelPuzzleGivesTheStopperAndTheBarrelIsTakenOnce () {
		EnterGame ("GameOver", "GameClear");
		GoToRoom (9);
		Assert.True (UserData.GetFlag ("VisitRoom9"));
		// Entering room 9 clears both GameOver and GameClear.
		Assert.False (UserData.GetFlag ("GameOver") || UserData.GetFlag ("GameClear"));
		Tap ("Barrel");
		Assert.False (Active ("Barrel"));
		// The barrel is hidden once taken and goes into slot 1 as item 13.
		Assert.Equal (13, UserData.GetItemNumber (1));
		TapAndWait ("Quest1");
		Tap ("Button_1");
		Assert.Equal ("Quest_ButtonBlack", Find ("Button_1").GetComponent<SpriteRenderer> ().sprite.name);
		// A wrong answer turns the pressed button back to white.
		Tap ("ButtonOk");
		Assert.Equal ("Quest_ButtonWhite", Find ("Button_1").GetComponent<SpriteRenderer> ().sprite.name);
		// Buttons 2, 9, 13 and 14 are the set that opens OpenObject.
		foreach (int button in new[] { 2, 9, 13, 14 }) {
			Tap ("Button_" + button);
		}
		Tap ("ButtonOk");
		Assert.True (Active ("OpenObject"));
		Tap ("Stopper");
		// The stopper lands in slot 2 as item 12, next to the barrel in slot 1.
		Assert.Equal (12, UserData.GetItemNumber (2));
	}

	[Fact]
	public void ThePlainBarrelOnTheRiverFails () {
		// Item 13 is the barrel without the stopper. On the river it plays the bubbling sound and
		// after 3 s opens the movie screen.
		SaveItems (13);
		EnterGame ();
		GoToRoom (9);
		Select (1);
		Tap ("River");
		Wait (3);
		Assert.Contains ("sound bukubuku", Lines);
		Assert.Equal ("scene MovieAdBeforeScene", LastScene ());
	}

	[Fact]
	public void TheStoppedBarrelOnTheRiverClearsTheGame () {
		// Item 14 is the barrel with the stopper. Within 2 s it sets GameClear and opens the
		// ending comic, and two Next taps then lead to ClearScene.
		SaveItems (14);
		EnterGame ();
		GoToRoom (9);
		Select (1);
		Tap ("River");
		Wait (2);
		Assert.True (UserData.GetFlag ("GameClear"));
		Assert.Equal ("scene MangaScene", LastScene ());
		Assert.True (Active ("Ending"));
		Tap ("ButtonNext");
		TapAndWait ("ButtonNext");
		Assert.Equal ("scene ClearScene", LastScene ());
	}

	/// <summary>
	/// Both close-ups follow the same open and close pattern, so a single body covers both cases.
	/// </summary>
	[Theory]
	[InlineData (5, "HintText", "Detail_Fence(Clone)")]
	[InlineData (8, "Board", "Detail_Board(Clone)")]
	public void TheOtherCloseUpsOpenAndClose (int room, string tapName, string detail) {
		EnterGame ();
		GoToRoom (room);
		TapAndWait (tapName);
		Assert.True (Active (detail));
		TapAndWait ("ButtonBatsu");
		Assert.False (Active (detail));
	}
}
