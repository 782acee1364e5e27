/*
 * Drives the console player through whole sessions and checks the screens it prints. Play feeds
 * the commands on standard input, runs Main until input ends or the game quits, and then splits
 * the output into screens. Wait times add up across the commands of one Play call, because game
 * time is a running step count. Preferences live in memory for the whole process, so a test that
 * changes one puts it back.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each test types commands into the player as a user would and reads what it prints.
public class JobTests {
	// The screens printed, the first one at 0 and after command N at N; what command N prints
	// (a URL, a refusal) stands at the end of screen N - 1.
	static string[] Play (params string[] commands) {
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		// Main reads lines until this reader runs out, so the last command ends the run unless it
		// quits first.
		Console.SetIn (new StringReader (string.Join ("\n", commands)));
		Player.Main ();
		// Each screen starts with the "== " header. Skip(1) drops the empty text before the first
		// header, so each element begins with the scene name.
		return output.ToString ().Split ("== ").Skip (1).ToArray ();
	}

	[Fact]
	public void MenuOpensEachScreenAndTheBackKeyHeldForTwoStepsReturnsThenQuits () {
		// Thirteen commands give only screens 0 to 12. The last "key Escape" quits, so Main
		// returns without showing a 13th screen, and its Quit line ends screen 12.
		string[] screens = Play ("GoHowToUseIt", "key Escape", "key Escape", "GoCredits", "BackHome", "GoCredits", "key Escape", "key Escape", "GoRallaNex", "key Escape", "key Escape", "GoBack", "key Escape");
		Assert.Equal (new[] { "Menu", "HowToUseIt", "Menu", "Menu", "Credits", "Menu", "Credits", "Menu", "Menu", "Info", "Menu", "Menu", "Menu" }, screens.Select (s => s.Split ('\n')[0]));
		Assert.EndsWith ("Quit\n", screens[12]);
	}

	[Theory]
	[InlineData ("GoHowToUseIt", "GoRallaNex", "\n - Free Fly Meditation\n", "Opens market://search?q=pub:RallaNex")]
	[InlineData ("GoCredits", "GoPrivacy", "\n PARAMHANSA YOGANANDA\n", "Opens http://www.thirdeyeapp.example/privacy-policy-3d-third-eye.htm")]
	[InlineData ("GoRallaNex", "GoRallaNex", "Info\nButtons: BackHome GoRallaNex GoPrivacy", "Opens market://search?q=pub:RallaNex")]
	[InlineData ("GoRallaNex", "GoPrivacy", "Info\nButtons: BackHome GoRallaNex GoPrivacy", "Opens http://www.thirdeyeapp.example/privacy-policy-3d-third-eye.htm")]
	public void EachScreenShowsItsTextAndOpensItsLink (string screen, string link, string shown, string opened) {
		string[] screens = Play (screen, link);
		// screens[1] follows the first command. The link's Opens line is printed during the second
		// command, so it ends screens[1].
		Assert.Contains (shown, screens[1]);
		// No "<" remains, which shows that rich-text tags were stripped before printing.
		Assert.DoesNotContain ("<", screens[1]);
		Assert.EndsWith (opened + "\n", screens[1]);
	}

	[Fact]
	public void FreeFlyMovesWithKeysAndButtonsAndShowsTheHud () {
		string[] screens = Play ("StartGame", "BottoneAvanti", "key A", "wait 2", "key S", "key RightArrow", "key UpArrow", "key D", "wait 1", "BottoneIndietro", "wait 2");
		Assert.Contains ("Cllick Arrows for increase or decrease velocity and for directions.\n18\n", screens[1]);
		Assert.Contains ("Sleep timeout: never sleep", screens[1]);
		Assert.Contains ("Direction: Forward - Velocity:  0.2\n85\n17\n", screens[4]);
		Assert.Contains ("Direction: Forward - Velocity:  0.1\n", screens[5]);
		// screens[n] follows command n, so this index is the screen after "key UpArrow".
		Assert.Contains ("Camera: (0.006, 0.006, -17.588)", screens[7]);
		Assert.Contains ("Direction: Stopped - Velocity:  0\n_\n", screens[9]);
		// Screens 8 and 9 show the same camera position, so the second of waiting after "key D"
		// moves nothing while the direction reads Stopped.
		Assert.Contains ("Camera: (0.006, 0.006, -17.586)", screens[8]);
		Assert.Contains ("Camera: (0.006, 0.006, -17.586)", screens[9]);
		Assert.Contains ("Direction: Back - Velocity:  0.1\n_\n17\nButtons: BottoneAvanti BottoneIndietro\n", screens[11]);
	}

	[Fact]
	public void GuidedThreeMinutesStartsMovingAndGivesItsInstructionsWithTheirFades () {
		// Waits add up: the screens after these commands stand at 13.5, 25.5 and 67.5 seconds of
		// game time.
		string[] screens = Play ("StartTreMin", "wait 13.5", "wait 12", "wait 42");
		Assert.Contains ("Meditation has begun, follow the instructions and enjoy the experience.\n54\n", screens[1]);
		Assert.StartsWith ("Main\nNow relax, concentrate on your spiritual eye that is between your eyebrows and slowly decrease the rithm of your breath.\nDirection: Forward - Velocity:  0.3\n", screens[2]);
		Assert.StartsWith ("Main\nDirection: Forward", screens[3]);
		Assert.StartsWith ("Main\nKeep visualizing your target in the center of your spiritual eye\n", screens[4]);
	}

	[Theory]
	[InlineData ("StartDieciMin", "\n185\n")]
	[InlineData ("StartTrentaMin", "\n558\n")]
	public void GuidedLongerModesStartFartherWithTheirOwnInstructions (string mode, string distance) {
		// "wait 67.5" is 3375 steps, the same time that the third test above reaches at
		// screens[4].
		string[] screens = Play (mode, "wait 67.5");
		Assert.Contains ("Meditation has begun, click the Arrows for increase or decrease velocity and for directions." + distance, screens[1]);
		Assert.StartsWith ("Main\nYou can choose whether to keep your eyes open or closed", screens[2]);
	}

	[Fact]
	public void TheApproachPlaysMusicHidesTheControlsAndArrivesAtTheMenu () {
		// The screens after the six waits stand at 53, 56, 70, 162, 172 and 184 seconds of game
		// time.
		string[] screens = Play ("StartTreMin", "wait 53", "wait 3", "wait 14", "wait 92", "wait 10", "wait 12");
		Assert.Contains ("Music: silent", screens[2]);
		Assert.Contains ("Music: playing at volume 0.01", screens[3]);
		Assert.Contains ("Music: playing at volume 0.02", screens[4]);
		Assert.Contains ("Direction: Forward - Velocity:  0.3\n", screens[4]);
		Assert.Contains ("Direction: Forward - Velocity:  0.3\n", screens[5]);
		Assert.Contains ("Buttons: \n", screens[5]);
		Assert.StartsWith ("Main\nButtons: \n", screens[6]);
		Assert.StartsWith ("Menu\n", screens[7]);
		Assert.Contains ("Sleep timeout: system setting", screens[7]);
	}

	[Fact]
	public void LeavingEarlyRestoresSleepAndTheNextSessionGetsItsOwnMode () {
		string[] screens = Play ("StartTreMin", "wait 1", "key Escape", "key Escape", "StartGame", "wait 1");
		Assert.StartsWith ("Menu\n", screens[4]);
		Assert.Contains ("Sleep timeout: system setting", screens[4]);
		// Build makes a new camera for each Main scene, so the next session starts back at (0, 0,
		// -18).
		Assert.Contains ("Direction: Stopped - Velocity:  0\n_\n18\n", screens[6]);
		Assert.Contains ("Camera: (0, 0, -18)", screens[6]);
	}

	[Fact]
	public void BrakingStopsAtZeroAndNeverGoesPastIt () {
		string[] screens = Play ("StartTreMin", "BottoneIndietro", "BottoneIndietro", "BottoneIndietro", "BottoneIndietro", "wait 1", "key A", "key S");
		Assert.Contains ("Direction: Forward - Velocity:  0.1\n", screens[3]);
		Assert.Contains ("Direction: Stopped - Velocity:  0\n", screens[5]);
		string stopped = screens[5].Split ('\n').First (line => line.StartsWith ("Camera"));
		// The camera line captured at the stop must reappear after the wait and after both keys,
		// so a velocity of 0 leaves the position unchanged.
		Assert.Contains (stopped, screens[6]);
		Assert.Contains ("Direction: Stopped - Velocity:  0\n", screens[7]);
		Assert.Contains ("Direction: Stopped - Velocity:  0\n", screens[8]);
		Assert.Contains (stopped, screens[8]);
	}

	[Fact]
	public void MusicStaysSilentWhereThePreferenceIsNotOne () {
		// PlayerPrefs keeps values in a static dictionary for the process, so this value would
		// carry into later Play calls unless the finally block sets it back.
		PlayerPrefs.SetInt ("Music", 0);
		try {
			Assert.Contains ("Music: silent", Play ("StartTreMin", "wait 70")[2]);
		} finally {
			PlayerPrefs.SetInt ("Music", 1);
		}
	}

	[Fact]
	public void HiddenOrMissingButtonsAreRefused () {
		// The 162 seconds match the point where the approach test sees the control buttons hidden.
		// Both refusals run no step, so the velocity on screens[4] is still 0.3.
		string[] screens = Play ("StartTreMin", "wait 162", "BottoneIndietro", "StartGame");
		Assert.Contains ("Refused: no BottoneIndietro on this screen", screens[2]);
		Assert.Contains ("Refused: no StartGame on this screen", screens[3]);
		Assert.Contains ("Direction: Forward - Velocity:  0.3\n", screens[4]);
	}
}
