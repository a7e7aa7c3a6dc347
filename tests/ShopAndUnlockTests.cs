/*
 * Drives the upgrade shop and the unlock screen from the menu with Game.Play, then checks the
 * printed output and the saved settings. ToShop and ToUnlock each open their screen and wait 2
 * frames before the test's own commands run.
 */
using System.Linq;
using Xunit;

/// <summary>Jobs 13 and 14: the upgrade shop and the unlock screen.</summary>
public class ShopAndUnlockTests
{
	const string ToShop = Game.ToMenu + "tap BuyButton\nframes 2\n";
	const string ToUnlock = Game.ToMenu + "tap UnlockButton\nframes 2\n";

	[Fact]
	public void ASlideOfAboutASecondOnABuyButtonBuysAnUpgradeForAThousandGold ()
	{
		string prefs = Game.Prefs (Game.Gold (2500));
		// Only the second drag, with 60 rather than 30, buys: the engine goes from level 1 to 2,
		// and 2500 Gold drops by 1000 to 1500.
		string output = Game.Play (ToShop + "drag BuyEngineButton 20 30\nshow\ndrag BuyEngineButton 20 60\nshow\ntap BackButton\n", "--prefs", prefs);
		string[] shows = output.Split ("> show");
		Assert.Contains ("text EngineLevelText \"Level:1\"", shows [1]);
		Assert.DoesNotContain ("bought", shows [0]);
		Assert.Contains ("AudioSource.PlayClipAtPoint(bought)", shows [1]);
		Assert.Contains ("text EngineLevelText \"Level:2\"", shows [2]);
		Assert.Contains ("text MainScore \"1500\"", shows [2]);
		Assert.Contains ("text Gold \"1500 Gold\"", shows [2]);
		Assert.Contains ("text VehicleDurability \"+0.4%\"", shows [2]);
		Assert.Contains ("scene 1 Menu", shows [2]);

		// The purchase is saved with fresh check lines, and the menu's next start reads the 1500
		// Gold back.
		Game.AssertSaved (prefs, Game.Gold (1500).Concat (Game.Checked ("iEngineLevel", "iEngineLevel", 2)));
		Assert.Contains ("text MainScore \"Level 0 / 29 and 1500 Gold\"", Game.Play (Game.ToMenu + "frames 20\nshow\n", "--prefs", prefs));
	}

	[Fact]
	public void TheShopRefusesWithUnderAThousandGold ()
	{
		string prefs = Game.Prefs (Game.Gold (999));
		// 999 is one short of the price, so the refused clip plays and the saved tires level stays
		// at 1.
		string output = Game.Play (ToShop + "drag BuyTiresButton 20 60\nshow\n", "--prefs", prefs);
		Assert.Contains ("AudioSource.PlayClipAtPoint(refused)", output);
		Assert.Contains ("text TiresLevelText \"Level:1\"", output);
		Assert.Contains ("text MainScore \"999\"", output);
		Assert.Equal (1, Game.Saved (prefs) ["iTiresLevel"]);
	}

	[Fact]
	public void OnlineTheForwardButtonShowsARewardedAdThatUnlocksTheNextLevel ()
	{
		string prefs = Game.Prefs ();
		// The rewarded ad unlocks Level_01, which opens Level_02 in the menu 160 frames later,
		// while Level_03 keeps its padlock.
		string output = Game.Play (ToUnlock + "tap xForwardBig\nframes 160\nshow\n", "--prefs", prefs, "--online");
		Assert.Contains ("AdMobAndroid.showRewardBasedAd()", output);
		Assert.Contains ("Unlocked [Level_01]", output);
		string menu = Game.LastShow (output);
		Assert.Contains ("scene 1 Menu", menu);
		Assert.DoesNotContain ("renderer Level_02_padlock", menu);
		Assert.Contains ("renderer Level_03_padlock", menu);
		Assert.Equal (1, Game.Saved (prefs) ["Level_01"]);
	}

	[Fact]
	public void TheExitSignReturnsWithoutUnlocking ()
	{
		string prefs = Game.Prefs ();
		string output = Game.Play (ToUnlock + "tap xExitSign\nframes 1\n", "--prefs", prefs, "--online");
		// Only output after the tap is searched, so the menu passed through on the way to the
		// unlock screen cannot match.
		Assert.Contains ("scene 1 Menu", output.Substring (output.IndexOf ("> tap xExitSign")));
		Assert.DoesNotContain ("Unlocked", output);
		Assert.False (Game.Saved (prefs).ContainsKey ("Level_01"));
	}

	[Fact]
	public void OfflineTheForwardButtonOnlyShowsTheRedShadow ()
	{
		string prefs = Game.Prefs ();
		// The inline show captures the red shadow while xForwardBig is held; the last show, after
		// release, has none, and the unlock screen stays open.
		string output = Game.Play (ToUnlock + "hold xForwardBig 1 show\nshow\n", "--prefs", prefs);
		string held = output.Substring (output.IndexOf ("> hold"));
		Assert.Contains ("renderer xForwardButton_shadow_red", held.Substring (0, held.IndexOf ("> show")));
		Assert.DoesNotContain ("renderer xForwardButton_shadow_red", Game.LastShow (output));
		Assert.DoesNotContain ("RewardBasedAd", output);
		Assert.Contains ("scene 32 Level_Unlock", Game.LastShow (output));
		Assert.False (Game.Saved (prefs).ContainsKey ("Level_01"));
	}
}
