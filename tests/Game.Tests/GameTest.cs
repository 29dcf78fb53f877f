using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Boots the game on the stand-in engine, as the Player does, with the game's static state
/// back to that of a fresh start.</summary>
public abstract class GameTest {

	protected GameTest () {
		Boot ();
	}

	protected static void Boot (string lang = "en_US.UTF-8", string prefsFile = null) {
		Environment.SetEnvironmentVariable ("LANG", lang);
		Initializer.isInitialized = false;
		GameManager.isPushReload = false;
		UserData.selectedItem = 0;
		UserData.isDetail = false;
		AdController.watchMovie = false;
		Engine.Start (typeof (Initializer).Assembly, prefsFile);
		Engine.Wait (1);
	}

	protected static GameManager Manager { get { return GameManager.gameManager; } }

	protected static string TextOf (string key) {
		return Manager.tapTextSetting.GetTapTextData (key).text;
	}

	protected static string LastScene () {
		return Lines.Last (l => l.StartsWith ("scene "));
	}

	protected static void Tap (string name) {
		Engine.Tap (name);
	}

	protected static void Wait (float seconds) {
		Engine.Wait (seconds);
	}

	protected static GameObject Find (string name) {
		return Engine.FindNewest (name, false);
	}

	protected static bool Active (string name) {
		GameObject go = Find (name);
		return go != null && go.activeInHierarchy;
	}

	protected static List<string> Lines { get { return Engine.Lines; } }

	protected static int Count (string line) {
		return Lines.Count (l => l == line);
	}

	/// <summary>Enters the game from the title's Continue button with these flags saved.</summary>
	protected static void EnterGame (params string[] flags) {
		UserData.SetFlag ("GameStart");
		UserData.SetFlag ("TutorialFinish");
		foreach (string flag in flags) {
			UserData.SetFlag (flag);
		}
		TapAndWait ("ButtonContinue");
	}

	/// <summary>Puts items into the bag slots 1, 2, ... as saved progress.</summary>
	protected static void SaveItems (params int[] items) {
		for (int i = 0; i < items.Length; i++) {
			UserData.SetItemNumber (i + 1, items[i]);
		}
	}

	protected static void GoToRoom (int room) {
		Manager.ChangeRoom (room);
		Wait (1);
	}

	/// <summary>Taps, then waits a second (a blackout, a room change).</summary>
	protected static void TapAndWait (string tapName) {
		Tap (tapName);
		Wait (1);
	}

	protected static void Select (int slot) {
		Tap ("ItemBag_" + slot);
	}

	protected static string Text () {
		return Active ("TextArea") ? Find ("Text").GetComponent<TMPro.TextMeshProUGUI> ().text : null;
	}
}
