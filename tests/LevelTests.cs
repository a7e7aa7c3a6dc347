/*
 * Drives scripted runs of Level_01 through Game.Play, each entering the level by the menu path in
 * ToLevel, and checks the text the run prints. A script is a newline-separated list of commands,
 * and each "show" prints a snapshot. Shows cuts the output at each echoed "> show": index 0 holds
 * what came before the first snapshot, and index k holds the k-th snapshot plus whatever later
 * commands print before the next one. Game.Numbers reads the floats that follow a line prefix.
 */
using Xunit;

/// <summary>Jobs 6 and 8-12: a level, from its controls to its end, and the level's pieces.</summary>
public class LevelTests
{
	/// <summary>From the menu into Level_01, whose controls have appeared after a second.</summary>
	const string ToLevel = Game.ToMenu + "tap Level_01\nframes 60\n";
	/// <summary>
	/// Puts both wheels on the ground; the reverse test shows that before this runs, throttle does
	/// not move the car.
	/// </summary>
	const string Grounded = "ground FrontWheel on\nground BackWheel on\n";

	/// <summary>
	/// Split drops the separator, so a script with n shows yields n + 1 parts.
	/// </summary>
	static string[] Shows (string output)
	{
		return output.Split ("> show");
	}

	[Fact]
	public void TheCarDrivesForwardAndBackAndTheEngineCameraAndProgressBarFollow ()
	{
		// The first show comes before any input and gives the baseline for engine volume, camera
		// depth and the progress bar; the back hold of 50 comes before the forward hold of 250, so
		// both directions are seen in one run.
		string output = Game.Play (ToLevel + "show\n" + Grounded + "hold xBack 50\nshow\nhold xForward 250\nshow\n", "--prefs", Game.Prefs ());
		string[] shows = Shows (output);
		// A second in, the forward control is still faint: its first alpha number lies between
		// 0.05 and 0.2.
		Assert.InRange (Game.Numbers (shows [1], "gui xForward alpha") [0], 0.05f, 0.2f);
		Assert.Contains ("gui xBack", shows [1]);
		Assert.Contains ("gui xExitSign", shows [1]);

		float[] back = Game.Numbers (shows [2], "body Car at");
		Assert.True (back [0] < 0f && back [2] < 0f, "back drives the car back");

		float[] car = Game.Numbers (shows [3], "body Car at");
		Assert.True (car [0] > 5f && car [2] > 5f, "forward drives the car along +x");
		// The fifth number on the wheel line must drop below -500, the sign this test takes for
		// forward spin.
		Assert.True (Game.Numbers (shows [3], "body BackWheel at") [4] < -500f, "the back wheel spins forward");
		Assert.True (Game.Numbers (shows [3], "audio Car volume") [1] > Game.Numbers (shows [1], "audio Car volume") [1] + 0.3f);
		float[] camera = Game.Numbers (shows [3], "camera at");
		Assert.InRange (camera [0], car [0] - 2f, car [0] + 6f);
		// Camera depth is the third number; a smaller value than at the first show counts as
		// zooming out.
		Assert.True (camera [2] < Game.Numbers (shows [1], "camera at") [2], "the camera zooms out with speed");
		Assert.True (Game.Numbers (shows [3], "gui xCurrentPosition2 alpha") [1] > 0.165f);

		// A drag that starts on xForward and drifts 10 keeps the throttle on, so the car still
		// gets past 5.
		output = Game.Play (ToLevel + Grounded + "drag xForward 10 100\nshow\n", "--prefs", Game.Prefs ());
		Assert.True (Game.Numbers (output, "body Car at") [0] > 5f, "a finger that drifts on forward keeps driving");
	}

	[Fact]
	public void ReverseUsesTheBackwardFactorsAndWheelsOffTheGroundDoNotDrive ()
	{
		// Both runs hold the axis for 300 frames from the same start; reverse ends with the third
		// number between -15.5 and -13, while forward passes 25.
		string output = Game.Play (ToLevel + Grounded + "key Vertical -1\nframes 300\nshow\n", "--prefs", Game.Prefs ());
		Assert.InRange (Game.Numbers (output, "body Car at") [2], -15.5f, -13f);
		output = Game.Play (ToLevel + Grounded + "key Vertical 1\nframes 300\nshow\n", "--prefs", Game.Prefs ());
		Assert.True (Game.Numbers (output, "body Car at") [2] > 25f);

		// The throttle is held before Grounded, so the first show samples a car with no wheel
		// down; after 20 grounded frames the back wheel is lifted, and the car is sampled 1 frame
		// and 21 frames later.
		output = Game.Play (ToLevel + "key Vertical 1\nframes 100\nshow\n" + Grounded + "frames 20\nground BackWheel off\nframes 1\nshow\nframes 20\nshow\n", "--prefs", Game.Prefs ());
		string[] shows = Shows (output);
		Assert.Equal (0f, Game.Numbers (shows [1], "body Car at") [2]);
		float released = Game.Numbers (shows [2], "body Car at") [2];
		Assert.True (released > 0f);
		// Exact equality over the last 20 frames shows the car got no further drive once the back
		// wheel was lifted.
		Assert.Equal (released, Game.Numbers (shows [3], "body Car at") [2]);
	}

	[Fact]
	public void JumpBrakesTheWheelsAndTheirMassReturnsOnceItIsLetGo ()
	{
		// The car builds speed for 60 frames and coasts into the first show; then Jump is held for
		// 20 frames and released for 2.
		string output = Game.Play (ToLevel + Grounded + "key Vertical 1\nframes 60\nkey Vertical 0\nshow\nkey Jump 1\nframes 20\nshow\nkey Jump 0\nframes 2\nshow\n", "--prefs", Game.Prefs ());
		string[] shows = Shows (output);
		float before = Game.Numbers (shows [1], "body Car at") [2];
		float[] braking = Game.Numbers (shows [2], "body BackWheel at");
		Assert.True (braking [2] < before - 3f, "the car slows");
		// While braked, the wheel's fifth number stays within 100 of zero, against below -500 when
		// driving; the sixth, the mass by the test name, reads 0.5 while Jump is held and 0.25 on
		// both wheels two frames after release.
		Assert.InRange (braking [4], -100f, 100f);
		Assert.Equal (0.5f, braking [5]);
		Assert.Equal (0.25f, Game.Numbers (shows [3], "body BackWheel at") [5]);
		Assert.Equal (0.25f, Game.Numbers (shows [3], "body FrontWheel at") [5]);
	}

	[Fact]
	public void TheCarOnItsRoofOnTheGroundEndsTheRunButNotInTheAir ()
	{
		// Turned over but not touching the ground for 100 frames, the run goes on; "ground Car on"
		// puts the body itself down, and within 100 frames the game-over screen appears with the
		// first progress marker.
		string output = Game.Play (ToLevel + "turn Car 180\nframes 100\nshow\nground Car on\nframes 100\nshow\n", "--prefs", Game.Prefs (Game.Gold (100)));
		string[] shows = Shows (output);
		Assert.DoesNotContain ("gui xGameOver", shows [1]);
		Assert.Contains ("gui xGameOver", shows [2]);
		Assert.Contains ("gui xCurrentPosition1", shows [2]);
	}

	[Fact]
	public void CoinsScoreAndTheFinishCompletesTheLevel ()
	{
		string prefs = Game.Prefs (Game.Gold (100));
		// Two coin triggers, then the finish; xCongratulations is tapped to go back to the menu,
		// which is checked 150 frames later.
		string output = Game.Play (ToLevel + "trigger Coin Car\ntrigger Coin Car\nframes 2\nshow\ntrigger Finish Car\nframes 2\nshow\ntap xCongratulations\n"
			+ "frames 150\nshow\n", "--prefs", prefs);
		string[] shows = Shows (output);
		// The score text reads 10 after both coin triggers, and the coin clip was played before
		// the first show.
		Assert.Contains ("text Score \"10\"", shows [1]);
		Assert.Contains ("text ScoreShadow \"10\"", shows [1]);
		Assert.Contains ("AudioSource.PlayClipAtPoint(coin)", shows [0]);
		Assert.Contains ("particles explosionParticle played 1", shows [1]);
		Assert.Contains ("gui xCongratulations", shows [2]);
		Assert.Contains ("scene 1 Menu", shows [2]);
		Assert.Contains ("renderer Level_01_checkmark", shows [3]);
		Assert.DoesNotContain ("renderer Level_02_padlock", shows [3]);
		// The 10 earned adds to the 100 Gold saved at the start: 110 appears in the menu line and
		// is saved as iHighScore, and Level_01 is saved as done, which opens Level_02.
		Assert.Contains ("text MainScore \"Level 1 / 29 and 110 Gold\"", shows [3]);
		var saved = Game.Saved (prefs);
		Assert.Equal (1, saved ["Level_01"]);
		Assert.Equal (1, saved ["Level_01_checkmark"]);
		Assert.Equal (110, saved ["iHighScore"]);
	}

	[Fact]
	public void OnlyTheCarPicksUpACoin ()
	{
		// A Crate entering the coin trigger scores nothing and plays no clip.
		string output = Game.Play (ToLevel + "trigger Coin Crate\nframes 2\nshow\n", "--prefs", Game.Prefs ());
		Assert.Contains ("text Score \"0\"", output);
		Assert.DoesNotContain ("PlayClipAtPoint(coin)", output);
	}

	[Fact]
	public void AfterALevelTheMenuShowsTheAdMobInterstitialAndLiftsItsOverlay ()
	{
		// With --online, tapping xCongratulations shows the interstitial; 3 frames later the menu
		// still has its loading overlay, and 110 frames after that the overlay is gone.
		string output = Game.Play (ToLevel + "trigger Finish Car\nframes 2\ntap xCongratulations\nframes 3\nshow\nframes 110\nshow\n",
		                           "--prefs", Game.Prefs (), "--online");
		string[] shows = Shows (output);
		Assert.Contains ("AdMobAndroid.displayInterstitial()", shows [0]);
		Assert.Contains ("renderer xLoading_grass", shows [1]);
		Assert.DoesNotContain ("renderer xLoading_grass", shows [2]);

		// Without --online no interstitial is shown, and the Unity Ads readiness check is logged
		// as False.
		output = Game.Play (ToLevel + "trigger Finish Car\nframes 2\ntap xCongratulations\nframes 3\n", "--prefs", Game.Prefs ());
		Assert.DoesNotContain ("displayInterstitial", output);
		Assert.Contains ("Advertisement.IsReady(defaultVideo) = False", output);
	}

	[Fact]
	public void AHardHitWrecksTheCarAndEndsTheRunAfterTheDelay ()
	{
		string prefs = Game.Prefs (Game.Gold (100));
		// One coin, then a hit of 60 on the Ground; xGameOver is tapped both before and after its
		// 200-frame delay, and only the later tap leaves the level.
		string output = Game.Play (ToLevel + "show\ntrigger Coin Car\nhit Car Ground 60 0\nframes 2\ntap xGameOver\nshow\nframes 200\nshow\ntap xGameOver\n",
		                           "--prefs", prefs);
		string[] shows = Shows (output);
		Assert.Contains ("renderer FrontLight", shows [1]);
		Assert.Contains ("sprite car_skin_wrecked", shows [2]);
		Assert.DoesNotContain ("renderer FrontLight", shows [2]);
		Assert.DoesNotContain ("renderer BackLight", shows [2]);
		// Two frames after the wreck the game-over screen is not up yet, and the early tap leaves
		// scene 2 loaded.
		Assert.DoesNotContain ("gui xGameOver", shows [2]);
		Assert.Contains ("scene 2 Level_01", shows [2]);
		Assert.Contains ("gui xGameOver", shows [3]);
		Assert.Contains ("scene 1 Menu", shows [3]);
		// The coin scored before the wreck is still saved: 100 + 10 = 110.
		Assert.Equal (110, Game.Saved (prefs) ["iHighScore"]);
	}

	[Fact]
	public void ASoftOrLightHitLeavesTheCarWholeAndHitsOverAnInstantApartEachSound ()
	{
		// Hits of 30 on Ground, 60 on a LightObject and 90 on a Wheel come in one frame; after 250
		// frames, three soft Ground hits follow 10 frames apart.
		string output = Game.Play (ToLevel + "hit Car Ground 30 0\nhit Car LightObject 60 0\nhit Car Wheel 90 0\nframes 250\n"
			+ "hit Car Ground 10 0\nframes 10\nhit Car Ground 10 0\nframes 10\nhit Car Ground 10 0\nshow\n", "--prefs", Game.Prefs ());
		// Split leaves one more piece than there are matches, so these six hits must give exactly
		// four crash sounds.
		Assert.Equal (4, output.Split ("PlayClipAtPoint(crash)").Length - 1);
		Assert.Contains ("sprite car_skin_1", output);
		Assert.Contains ("renderer FrontLight", output);
		Assert.DoesNotContain ("gui xGameOver", output);
	}

	[Fact]
	public void TheExitSignShowsTheExitingScreenAndReturnsToTheMenuAskingForAds ()
	{
		// The inline show inside the hold prints a snapshot while xExitSign is pressed; only
		// output from the hold onward is checked, so text from the menu phase cannot match.
		string output = Game.Play (ToLevel + "hold xExitSign 0 show\nframes 1\n", "--prefs", Game.Prefs (), "--online");
		string exiting = output.Substring (output.IndexOf ("> hold"));
		Assert.Contains ("renderer xExitingGrass", exiting);
		Assert.DoesNotContain ("gui xForward", exiting);
		Assert.Contains ("audio Music volume 1.00 pitch 1.00 stopped", exiting);
		Assert.Contains ("AdMobAndroid.hideBanner(False)", exiting);
		Assert.Contains ("AdMobAndroid.requestInterstitial(", exiting);
		Assert.Contains ("scene 1 Menu", exiting);
	}

	[Fact]
	public void TheLevelPiecesAnswerTheirContacts ()
	{
		// Three stages: the arrow trigger; then contacts on a crate, a barrel, the lift and the
		// camera zone; then a crate piece landing and the car leaving the zone, with 400 frames to
		// settle.
		string output = Game.Play (ToLevel + "trigger Arrow Car\nframes 1\nshow\nframes 40\n"
			+ "hit Crate Vehicle 25 0\nhit Barrel Wheel 25 0\nhit Lift Vehicle 1 0\ntrigger CameraZone Car\nframes 100\nshow\n"
			+ "hit CratePiece1 Ground 1 0\nleave CameraZone Car\nframes 400\nshow\n", "--prefs", Game.Prefs ());
		string[] shows = Shows (output);
		Assert.Contains ("AudioSource.PlayClipAtPoint(arrow_hit)", shows [0]);
		Assert.Contains ("renderer arrowBlast(Clone)", shows [1]);
		Assert.True (Game.Numbers (shows [1], "renderer Arrow at") [1] > 1f, "the arrow rises");

		// By the second show the arrow renderer is gone, and the crate and barrel have been
		// replaced by their pieces: two crate pieces and four barrel clones.
		Assert.DoesNotContain ("renderer Arrow at", shows [2]);
		Assert.DoesNotContain ("renderer Crate at", shows [2]);
		Assert.Contains ("body CratePiece1", shows [2]);
		Assert.Contains ("body CratePiece2", shows [2]);
		Assert.DoesNotContain ("renderer Barrel at", shows [2]);
		Assert.Equal (4, shows [2].Split ("body BarrelPiece(Clone)").Length - 1);
		// A touch of 1 from the vehicle is enough to make the lift dynamic, with mass 1.
		Assert.Contains ("mass 1.00 angle 0.00 dynamic", Game.Line (shows [2], "body Lift"));
		Assert.True (Game.Numbers (shows [2], "camera at") [2] < -15f, "the camera zone pulls the camera back");

		// The knock clip appears in shows[2] because each part also holds the output of commands
		// run after its show, here the CratePiece1 hit.
		Assert.Contains ("AudioSource.PlayClipAtPoint(wood_knock)", shows [2]);
		Assert.DoesNotContain ("CratePiece1", shows [3]);
		Assert.Contains ("body CratePiece2", shows [3]);
		Assert.Contains ("renderer puff(Clone)", shows [3]);
		Assert.True (Game.Numbers (shows [3], "camera at") [2] > -12f);
	}

	[Fact]
	public void ABreakableHitTooSoftlyOrByAnythingButTheCarStaysWhole ()
	{
		// This stays under the contacts that break things in the previous test: the crate takes 18
		// rather than 25 from the vehicle, and the barrel and lift are hit by Ground.
		string output = Game.Play (ToLevel + "hit Crate Vehicle 18 0\nhit Barrel Ground 40 0\nhit Lift Ground 5 0\nshow\n", "--prefs", Game.Prefs ());
		Assert.Contains ("renderer Crate at", output);
		Assert.DoesNotContain ("CratePiece", output);
		Assert.Contains ("renderer Barrel at", output);
		Assert.DoesNotContain ("BarrelPiece", output);
		Assert.Contains ("kinematic", Game.Line (output, "body Lift"));
	}

	[Fact]
	public void TheLevelsSoundsEffectsCullingRopeAndLayersFollowTheirConditions ()
	{
		// Checks the state before any input, then again after 150 frames of forward drive with the
		// wheels grounded.
		string output = Game.Play (ToLevel + "show\n" + Grounded + "hold xForward 150\nshow\n", "--prefs", Game.Prefs ());
		string[] shows = Shows (output);
		Assert.Contains ("AudioSource.PlayClipAtPoint(engine_start)", shows [0]);
		Assert.Contains ("GoogleAnalyticsV4.LogScreen(EHR-Level_01-Q1)", shows [0]);
		// Before driving, the Marker, the Tree, the frame counter text and every particle line are
		// absent from the snapshot.
		Assert.DoesNotContain ("renderer Marker", shows [1]);
		Assert.DoesNotContain ("renderer Tree", shows [1]);
		Assert.DoesNotContain ("text Fps", shows [1]);
		Assert.DoesNotContain ("particles", shows [1]);
		Assert.Contains ("audio Ambient volume 1.00", shows [1]);
		Assert.Contains ("renderer explosionParticle at (0.00, 0.00) layer Effects order 0", shows [1]);
		Assert.Contains ("renderer Hill at (50.00, -2.00) layer Background order 0", shows [1]);
		Assert.Contains ("renderer Sign at (10.00, 1.00) layer Foreground order 2", shows [1]);
		Assert.Contains ("line Rope from (60.00, 8.00, 0.00) to (60.00, 2.00, 0.00)", shows [1]);

		// After driving, the Tree is drawn, dust and scrap particles have played, and the ambient
		// volume has dropped from 1.00 to 0.10.
		Assert.Contains ("renderer Tree", shows [2]);
		Assert.Contains ("particles dustParticle played", shows [2]);
		Assert.Contains ("particles scrapParticle played", shows [2]);
		Assert.Contains ("audio Ambient volume 0.10", shows [2]);
	}
}
