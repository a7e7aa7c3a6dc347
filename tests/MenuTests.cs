/*
 * Runs Game.Play scripts through the first-run screen, the menu and its buttons, and checks both
 * the printed output and the settings file each run leaves. Progress is saved as key=value lines,
 * which Game.Saved reads back; some of them are guarded by extra check lines built by
 * Game.Checked. WithVersionServer starts a one-shot HTTP server on the loopback and passes its
 * address with --www-host, so the menu's version request has a server to reach.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

/// <summary>Jobs 1-5 and 7: the first-run screen, saved progress, the menu and the ad start-up.</summary>
public class MenuTests
{
	[Fact]
	public void FirstRunTapForwardSavesItAndOpensTheMenuAndLaterStartsSkipIt ()
	{
		// GetTempFileName creates the file, so it is deleted to start with no settings at all,
		// which brings up the first-run screen.
		string prefs = Path.GetTempFileName ();
		File.Delete (prefs);
		string first = Game.Play ("frames 1\nshow\ntap xForwardBig\n", "--prefs", prefs);
		Assert.Contains ("renderer LoadingGrassEU", first);
		Assert.DoesNotContain ("renderer LoadingGrass at", first);
		Assert.Contains ("scene 1 Menu", first);
		// Tapping xForwardBig saves this mark, so the second run on the same file goes straight to
		// the menu.
		Assert.Equal (1, Game.Saved (prefs) ["iLoadingGrassEU"]);

		string later = Game.Play ("frames 1\n", "--prefs", prefs);
		Assert.Contains ("scene 1 Menu", later);
		Assert.DoesNotContain ("LoadingGrassEU", later);
	}

	[Fact]
	public void SavedProgressLoadsCheckedValuesAndSetsATamperedOneBackToOne ()
	{
		string[] suspension = Game.Checked ("iSuspensionLevel", "iSuspensionLevel", 5);
		// Replacing the fourth suspension line breaks its check, so suspension loads as level 1,
		// while the intact engine and tires values load as 3 and 4.
		suspension [3] = "iSuspensionLevel300=1";
		string prefs = Game.Prefs (Game.Gold (5000).Concat (Game.Checked ("iEngineLevel", "iEngineLevel", 3))
			.Concat (suspension).Concat (Game.Checked ("iTiresLevel", "iTiresLevel", 4))
			.Concat (new[] { "Level_01_checkmark=1", "Level_02_checkmark=1" }).ToArray ());
		string output = Game.Play (Game.ToMenu + "show\ntap BuyButton\nframes 1\nshow\n", "--prefs", prefs, "--screen", "1920x1080");

		Assert.Contains ("GlobalScript.screenRatio: 0.98888", output);
		Assert.Contains ("fVehicleDurability: 0.008", output);
		// The two saved checkmarks read as Level 2 of 29.
		Assert.Contains ("text MainScore \"Level 2 / 29 and 5000 Gold\"", output);
		string shop = Game.LastShow (output);
		Assert.Contains ("text EngineLevelText \"Level:3\"", shop);
		Assert.Contains ("text SuspensionLevelText \"Level:1\"", shop);
		Assert.Contains ("text TiresLevelText \"Level:4\"", shop);
		Assert.Contains ("text VehicleDurability \"+0.8%\"", shop);
	}

	[Fact]
	public void AFirstStartWritesTheFirstSaveWithItsCheckValues ()
	{
		string prefs = Game.Prefs ();
		Game.Play (Game.ToMenu, "--prefs", prefs);
		// A start with empty settings saves the default 888888888 Gold and tires at level 1, each
		// with its check lines.
		Game.AssertSaved (prefs, Game.Gold (888888888).Concat (Game.Checked ("iTiresLevel", "iTiresLevel", 1)));
	}

	[Fact]
	public void TheMenuGlidesInAndTappingAnOpenLevelLoadsIt ()
	{
		// The first show is taken 2 frames in, while the loading overlay is up and Level_01 is
		// still right of 4; after the menu path and 10 more frames, Level_01 has settled between
		// -5.2 and -4.5.
		string output = Game.Play ("frames 2\nshow\n" + Game.ToMenu + "frames 10\nshow\ntap Level_01\n", "--prefs", Game.Prefs ());
		string[] shows = output.Split ("> show");
		Assert.Contains ("renderer xLoading_grass", shows [1]);
		Assert.True (Game.Numbers (shows [1], "renderer Level_01 at") [0] > 4f);
		Assert.DoesNotContain ("renderer xLoading_grass", shows [2]);
		Assert.InRange (Game.Numbers (shows [2], "renderer Level_01 at") [0], -5.2f, -4.5f);
		Assert.InRange (Game.Numbers (shows [2], "camera at") [2], -9f, -8f);
		Assert.True (Game.Numbers (shows [2], "text MainScore \"Level 0 / 29 and 888888888 Gold\" alpha") [0] > 0f);
		Assert.Contains ("AudioSource.PlayClipAtPoint(click)", shows [2]);
		Assert.Contains ("scene 2 Level_01", shows [2]);
	}

	[Fact]
	public void ALockedLevelBuzzesAndDoesNotLoad ()
	{
		// With no saved progress Level_02 is locked; saving Level_01=1 opens it as scene 3.
		string output = Game.Play (Game.ToMenu + "tap Level_02\nframes 2\n", "--prefs", Game.Prefs ());
		Assert.Contains ("AudioSource.PlayClipAtPoint(failbuzz)", output);
		Assert.DoesNotContain ("scene 2", output);

		output = Game.Play (Game.ToMenu + "tap Level_02\n", "--prefs", Game.Prefs ("Level_01=1"));
		Assert.Contains ("scene 3 Level_02", output);
	}

	[Fact]
	public void DraggingScrollsAndFlingsTheRowWhichSpringsBackAtBothEndsAndKeepsItsPlace ()
	{
		string output = Game.Play (Game.ToMenu + "drag Level_03 -300 10\nshow\nframes 30\nshow\n"
			+ "tap BuyButton\nframes 1\ntap BackButton\nframes 1\nshow\n", "--prefs", Game.Prefs ());
		string[] shows = output.Split ("> show");
		// A -300 drag leaves Level_01 between -11 and -8, and 30 frames of fling carry it more
		// than 3 further left.
		float dragged = Game.Numbers (shows [1], "renderer Level_01 at") [0];
		float flung = Game.Numbers (shows [2], "renderer Level_01 at") [0];
		Assert.InRange (dragged, -11f, -8f);
		Assert.True (flung < dragged - 3f);
		// The place where the drag left the row is kept; the fling after it is not.
		Assert.InRange (Game.Numbers (shows [3], "renderer Level_01 at") [0], dragged, dragged + 1f);

		// Dragging right past the start overshoots beyond 2 and springs back to near -5 within 100
		// frames.
		output = Game.Play (Game.ToMenu + "drag Level_01 600 10\nshow\nframes 100\nshow\n", "--prefs", Game.Prefs ());
		shows = output.Split ("> show");
		Assert.True (Game.Numbers (shows [1], "renderer Level_01 at") [0] > 2f);
		Assert.InRange (Game.Numbers (shows [2], "renderer Level_01 at") [0], -5.3f, -4.7f);

		output = Game.Play (Game.ToMenu + "drag Level_02 -9000 100\nshow\nframes 150\nshow\n", "--prefs", Game.Prefs ());
		shows = output.Split ("> show");
		// The row's far end is 135 units along: Level_29, 140 after Level_01, rests 5 units right of Level_01's start.
		Assert.True (Game.Numbers (shows [1], "renderer Level_29 at") [0] < -1f);
		Assert.InRange (Game.Numbers (shows [2], "renderer Level_29 at") [0], -0.5f, 0.5f);
	}

	[Fact]
	public void TheOneTimeMarksAndTheBadgesShowWhatIsSaved ()
	{
		// Settings written by hand: the first-run mark, Level_01 done, and checkmarks for levels 1
		// and 6.
		string prefs = Path.GetTempFileName ();
		File.WriteAllLines (prefs, new[] { "iLoadingGrassEU=1", "Level_01=1", "Level_01_checkmark=1", "Level_06_checkmark=1" });
		string output = Game.Play (Game.ToMenu + "show\n", "--prefs", prefs);
		Assert.Contains ("renderer Level_01_checkmark", output);
		// Level_06 is not done, so its checkmark is not drawn; it carries the mod badge instead,
		// and Level_29 carries the new badge.
		Assert.DoesNotContain ("renderer Level_06_checkmark", output);
		Assert.Contains ("renderer Level_06_mod", output);
		Assert.Contains ("renderer Level_29_new", output);
		Assert.DoesNotContain ("renderer Level_02_padlock", output);
		Assert.Contains ("renderer Level_03_padlock", output);
		var saved = Game.Saved (prefs);
		// The run writes v210 and removes the Level_06 checkmark from the file.
		Assert.Equal (1, saved ["v210"]);
		Assert.False (saved.ContainsKey ("Level_06_checkmark"));

		// The removal happens once: after another start, a Level_06 checkmark appended to the file
		// stays, and the menu draws it.
		Game.Play ("frames 1\n", "--prefs", prefs);
		File.AppendAllLines (prefs, new[] { "Level_06_checkmark=1" });
		Assert.Contains ("renderer Level_06_checkmark", Game.Play (Game.ToMenu + "show\n", "--prefs", prefs));
	}

	[Fact]
	public void TheMusicButtonMutesAndUnmutesTheMusic ()
	{
		string output = Game.Play (Game.ToMenu + "tap ButtonSoundON\nshow\ntap ButtonSoundOFF\nshow\n", "--prefs", Game.Prefs ());
		string[] shows = output.Split ("> show");
		// Muting sets the music volume to 0.00 and swaps the button; unmuting restores 0.35.
		Assert.Contains ("audio Music volume 0.00", shows [1]);
		Assert.Contains ("gui ButtonSoundOFF", shows [1]);
		Assert.DoesNotContain ("gui ButtonSoundON", shows [1]);
		Assert.Contains ("audio Music volume 0.35", shows [2]);
		Assert.Contains ("gui ButtonSoundON", shows [2]);
	}

	[Fact]
	public void TheMoreBuyUnlockAndExitButtonsDoWhatTheySay ()
	{
		string output = Game.Play (Game.ToMenu + "tap MoreButton\ntap BuyButton\n", "--prefs", Game.Prefs ());
		Assert.Contains ("Application.OpenURL(market://search?q=pub:Sample Games Studio)", output);
		Assert.Contains ("scene 31 Level_Buy", output);

		Assert.Contains ("scene 32 Level_Unlock", Game.Play (Game.ToMenu + "tap UnlockButton\n", "--prefs", Game.Prefs ()));

		string prefs = Game.Prefs ();
		output = Game.Play (Game.ToMenu + "tap ExitButton\nshow\n", "--prefs", prefs);
		Assert.Contains ("Application.Quit()", output);
		// After Application.Quit the script goes no further, so the show is never echoed, and
		// iHighScore has been saved by then.
		Assert.DoesNotContain ("> show", output);
		Assert.True (Game.Saved (prefs).ContainsKey ("iHighScore"));
	}

	static string WithVersionServer (string version, params string[] options)
	{
		// Port 0 lets the system pick a free port, which is read back from LocalEndpoint below.
		TcpListener listener = new TcpListener (IPAddress.Loopback, 0);
		listener.Start ();
		Thread server = new Thread (() => {
			// The server thread answers a single connection; a SocketException, as when Stop ends
			// the wait with no client, is swallowed.
			try {
				using (TcpClient client = listener.AcceptTcpClient ())
				using (NetworkStream stream = client.GetStream ()) {
					// Only the request line is read; a GET for /updates/version.txt gets the
					// version as a 200 body, and anything else gets an empty 404.
					string request = new StreamReader (stream).ReadLine ();
					string body = request.StartsWith ("GET /updates/version.txt ") ? version : "";
					byte[] reply = Encoding.ASCII.GetBytes ((body.Length > 0 ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found")
						+ "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n" + body);
					stream.Write (reply, 0, reply.Length);
				}
			} catch (SocketException) {
			}
		});
		server.Start ();
		try {
			string host = "127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
			// The caller's options come first, followed by fresh settings and the --www-host that
			// points at the local server.
			return Game.Play (Game.ToMenu + "show\n", options.Concat (new[] { "--prefs", Game.Prefs (), "--www-host", host }).ToArray ());
		} finally {
			// Join waits at most 10 seconds, so a run that never connects costs that wait before
			// Stop frees the blocked thread.
			server.Join (10000);
			listener.Stop ();
		}
	}

	[Fact]
	public void OnAnOnlinePhoneTheAdsStartAndANewerVersionShowsNewVersion ()
	{
		// 213 counts as newer than the built-in version; 212, in the next test, does not.
		string output = WithVersionServer ("213", "--online");
		Assert.Contains ("AdMobAndroid.createBanner(YOUR_ADMOB_ANDROID_BANNER_ID, Banner, BottomRight)", output);
		Assert.Contains ("ChartboostAndroid.init(", output);
		Assert.Contains ("UnityAdsPluginScript Started", output);
		Assert.Contains ("StartAppWrapper.init()", output);
		Assert.Contains ("New version available:TRUE", output);
		Assert.Contains ("renderer NewVersion", output);
		// Online, the banner takes the place of the AdMob placeholder.
		Assert.DoesNotContain ("gui AdMobPlugin_AdPlace", output);
	}

	[Fact]
	public void AVersionNotAboveTheBuiltInOneOrAnOfflinePhoneLeavesNewVersionHidden ()
	{
		string output = WithVersionServer ("212", "--online");
		Assert.Contains ("New version available:FALSE", output);
		Assert.DoesNotContain ("renderer NewVersion", output);

		// Without --online the version request is never made and the placeholder stays.
		output = Game.Play (Game.ToMenu + "show\n", "--prefs", Game.Prefs ());
		Assert.Contains ("There is NO Internet Connection...", output);
		Assert.DoesNotContain ("createBanner", output);
		Assert.DoesNotContain ("WWW GET", output);
		Assert.Contains ("gui AdMobPlugin_AdPlace", output);
	}
}
