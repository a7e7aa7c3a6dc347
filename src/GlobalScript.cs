/*
 * Holds the game's shared state as static fields that other scripts read and write, and stores
 * part of it in PlayerPrefs. On Awake it turns the screen aspect into a horizontal scale factor.
 * On Start it clears the per-run flags, counts completed levels, then loads the high score and the
 * engine, suspension and tire levels. Each of these four values is saved with three companion
 * entries computed from Score.iData100 and ScoreShadow.iData200, and on load a value whose
 * companions do not match is reset to 1. The loaded upgrade levels then set the vehicle
 * durability.
 */
using UnityEngine;


public class GlobalScript : MonoBehaviour
{
	public static string sCurrentLevel = "Level_Start";
	public static int iMaxGameLevels = 29;

	public static bool bGameStarted;
	public static bool bGamePaused;
	public static bool bGameOver;
	public static int iGameOverTime;
	public static bool bGameComplete;
	public static bool bShowTable;
	public static bool bCarCrashed;
	public static bool bGameExit;

	public static bool ALL_LEVEL_AVAILABLE;
	public static bool bAllwaysShowFPS;

	public static bool bNewVersionAvailable;

	public static bool bStartAppBanner;

	public static bool bHiResScreen;

	public const int QUALITY_MODE_1 = 1;
	public const int QUALITY_MODE_2 = 2;
	public const int QUALITY_MODE_3 = 3;
	public const int QUALITY_MODE_4 = 4;

	public static string EHR_admob = "3";
	public static int nEHR_admob = 3;

	public static string EHR_banner = "3";
	public static int nEHR_banner = 3;

	public static string EHR_interstitial = "3";
	public static int nEHR_interstitial = 3;

	public static string EHR_version = "212";
	public static int nEHR_version = 212;

	public static int nEHR_current_version = 212;

	public static int iQualityMode = GlobalScript.QUALITY_MODE_1;

	public static bool bFirstChange = true;
	public static int iPerformedLevels;

	public static int iEngineLevel = 1;
	public static int iEngineLevel100;
	public static int iEngineLevel200;
	public static int iEngineLevel300;

	public static int iSuspensionLevel = 1;
	public static int iSuspensionLevel100;
	public static int iSuspensionLevel200;
	public static int iSuspensionLevel300;

	public static int iTiresLevel = 1;
	public static int iTiresLevel100;
	public static int iTiresLevel200;
	public static int iTiresLevel300;

	/// <summary>
	/// The default equals what Start computes when all three upgrade levels are 1: (1+1+1)/1000 =
	/// 0.003.
	/// </summary>
	public static float fVehicleDurability = 0.003f;

	public static int iCurrentCarSprite = 1;
	public static bool bChangeCarSkin;
	public static int iCurrentWheelSprite = 1;
	public static bool bChangeCarLastSkin;


	public static float CurrentSpeed;
	public static float MaxSpeed = 30.0f;

	public static float fCameraMover;
	public static float fScrollX = 10.0f;

	public static int iHighScore;
	public static int iHSData100;
	public static int iHSData200;
	public static int iHSData300;

	public static int iFXSounds;
	public static bool bMusicON = true;
	
	/// <summary>
	/// Overwritten in Awake, and SetScreenRatio multiplies object widths by it.
	/// </summary>
	public static float screenRatio = 1.665665f;

	public static bool bThisDeviceIsPhone = true;
	
	public static bool bAdMobInterstitialAtStart = true;
	public static int iAdMobInterstitialModulus = 3;

	public static bool bAdMobBannerAd = true;


	public static string sAdmobAndroidAdID = "YOUR_ADMOB_ANDROID_BANNER_ID";
	public static string sAdmobAndroidInterstitialID = "YOUR_ADMOB_ANDROID_INTERSTITIAL_ID";
	public static string sAdmobAndroidRewardedID = "YOUR_ADMOB_ANDROID_REWARDED_ID";

	public static string sAdmobIOSAdID = "YOUR_ADMOB_IOS_BANNER_ID";
	public static string sAdmobIOSInterstitialID = "YOUR_ADMOB_IOS_INTERSTITIAL_ID";

	public static string sChartBoostAndroidAppID = "YOUR_CHARTBOOST_ANDROID_APP_ID";
	public static string sChartBoostAndroidAppSignature = "YOUR_CHARTBOOST_ANDROID_APP_SIGNATURE";

	public static string sChartBoostIOSAppID = "YOUR_CHARTBOOST_IOS_APP_ID";
	public static string sChartBoostIOSAppSignature = "YOUR_CHARTBOOST_IOS_APP_SIGNATURE";
	
	public static bool bAdMobPluginScriptStarted;
	public static bool bChartBoostPluginScriptStarted;
	public static bool bMmediaPluginScriptStarted;
	public static bool bStartAppPluginScriptStarted;
	public static bool bUnityAdsPluginScriptStarted;
	
	public static bool bInternetConnection;

	public static bool bShowAdMobInterstitialAtMainMenu;
	public static int iAdMobInterstitialCounter;

	public static bool bStartAppSplashAd;

	public static bool bLookedRewardedAd;

	public static bool bAdMobInterstitialAdVisible = false;
	
	public static bool bUnlockScript = false;
	
	public static bool bCBIisShowing = false;

	void Awake ()
    {
		// Casting the width first keeps the division in floating point; the aspect is measured
		// against 1.6, so 1920x1080 gives 1920/1080/1.6 ≈ 1.111.
		screenRatio = (float)Screen.width / Screen.height / 1.6f;
		
		if (screenRatio > 1f)
		{
			// Screens wider than 1.6 shrink the factor by a tenth of the excess: 1.111 gives 1 -
			// 0.111*0.1 ≈ 0.989.
			screenRatio = 1f-(screenRatio - 1f)*0.1f;
		}
		else
			if (screenRatio < 1f)
			{
				// Narrower screens grow it by a fifth of the shortfall: 1024x768 gives 0.833, so 1
				// + 0.167*0.2 ≈ 1.033. An aspect of exactly 1.6 leaves 1.
				screenRatio = 1f + (1f-screenRatio)*0.2f;
			}

		print("GlobalScript.screenRatio: " + screenRatio);
	}


	void Start ()
	{
		// Static fields keep their values across scene loads, so each run's flags are cleared
		// here.
		bGameStarted = false;
		bGamePaused = false;

		bGameOver = false;
		iGameOverTime = 0;

		bGameComplete = false;
		bShowTable = false;

		bCarCrashed = false;
		bGameExit = false;

		fCameraMover = 0f;

		// Only the value 100 sets bStartAppBanner; any other value leaves the flag as it was.
		if (nEHR_banner == 100)
		{
			bStartAppBanner = true;
		}

		LoadPerformedLevels ();
		
		// Defaults are assigned before the PlayerPrefs reads. A missing key therefore leaves them
		// in place, and the Save calls below write them out.
		iHighScore = 888888888;
		iHSData100 = 0;
		iHSData200 = 0;
		iHSData300 = 0;

		iEngineLevel = 1;
		iEngineLevel100 = 0;
		iEngineLevel200 = 0;
		iEngineLevel300 = 0;

		iSuspensionLevel = 1;
		iSuspensionLevel100 = 0;
		iSuspensionLevel200 = 0;
		iSuspensionLevel300 = 0;

		iTiresLevel = 1;
		iTiresLevel100 = 0;
		iTiresLevel200 = 0;
		iTiresLevel300 = 0;

		iCurrentCarSprite = 1;

		bChangeCarSkin = false;

		iCurrentWheelSprite = 1;

		bChangeCarLastSkin = false;

		// The value is recomputed against its three stored companions, and any mismatch resets it
		// to 1. The reset is not written back, so the stored entries stay as they are until a Save
		// call.
		if (PlayerPrefs.HasKey("iHighScore"))
		{
			iHighScore = PlayerPrefs.GetInt("iHighScore");
			iHSData100 = PlayerPrefs.GetInt("iHSData100");
			iHSData200 = PlayerPrefs.GetInt("iHSData200");
			iHSData300 = PlayerPrefs.GetInt("iHSData300");

			if (iHSData100 != Score.iData100(iHighScore)) {
				iHighScore = 1;
			}
			if (iHSData200 != ScoreShadow.iData200(iHighScore)) {
				iHighScore = 1;
			}
			if (iHSData300 != Score.iData100(iHighScore) + ScoreShadow.iData200(iHighScore) + 14) {
				iHighScore = 1;
			}
		}
		else
		{
			// On first launch this stores the default with its companions, so the next Start finds
			// a matching set.
			SaveHighScore ();
		}
		
		// The high-score load-and-verify steps are repeated for the engine level, and below for
		// suspension and tires.
		if (PlayerPrefs.HasKey("iEngineLevel"))
		{
			iEngineLevel = PlayerPrefs.GetInt("iEngineLevel");
			iEngineLevel100 = PlayerPrefs.GetInt("iEngineLevel100");
			iEngineLevel200 = PlayerPrefs.GetInt("iEngineLevel200");
			iEngineLevel300 = PlayerPrefs.GetInt("iEngineLevel300");

			if (iEngineLevel100 != Score.iData100(iEngineLevel)) {
				iEngineLevel = 1;
			}
			if (iEngineLevel200 != ScoreShadow.iData200(iEngineLevel)) {
				iEngineLevel = 1;
			}
			if (iEngineLevel300 != Score.iData100(iEngineLevel) + ScoreShadow.iData200(iEngineLevel) + 14) {
				iEngineLevel = 1;
			}
		}
		else
		{
			SaveEngineLevel ();
		}

		if (PlayerPrefs.HasKey("iSuspensionLevel"))
		{
			iSuspensionLevel = PlayerPrefs.GetInt("iSuspensionLevel");
			iSuspensionLevel100 = PlayerPrefs.GetInt("iSuspensionLevel100");
			iSuspensionLevel200 = PlayerPrefs.GetInt("iSuspensionLevel200");
			iSuspensionLevel300 = PlayerPrefs.GetInt("iSuspensionLevel300");

			if (iSuspensionLevel100 != Score.iData100(iSuspensionLevel)) {
				iSuspensionLevel = 1;
			}
			if (iSuspensionLevel200 != ScoreShadow.iData200(iSuspensionLevel)) {
				iSuspensionLevel = 1;
			}
			if (iSuspensionLevel300 != Score.iData100(iSuspensionLevel) + ScoreShadow.iData200(iSuspensionLevel) + 14) {
				iSuspensionLevel = 1;
			}
		}
		else
		{
			SaveSuspensionLevel ();
		}

		if (PlayerPrefs.HasKey("iTiresLevel"))
		{
			iTiresLevel = PlayerPrefs.GetInt("iTiresLevel");
			iTiresLevel100 = PlayerPrefs.GetInt("iTiresLevel100");
			iTiresLevel200 = PlayerPrefs.GetInt("iTiresLevel200");
			iTiresLevel300 = PlayerPrefs.GetInt("iTiresLevel300");

			if (iTiresLevel100 != Score.iData100(iTiresLevel)) {
				iTiresLevel = 1;
			}
			if (iTiresLevel200 != ScoreShadow.iData200(iTiresLevel)) {
				iTiresLevel = 1;
			}
			if (iTiresLevel300 != Score.iData100(iTiresLevel) + ScoreShadow.iData200(iTiresLevel) + 14) {
				iTiresLevel = 1;
			}
		}
		else
		{
			SaveTiresLevel ();
		}

		// Computed only after all three levels are loaded and checked; engine 3, suspension 2 and
		// tires 1 give 6/1000 = 0.006.
		fVehicleDurability = (iEngineLevel+iSuspensionLevel+iTiresLevel)/1000f;
		print ("fVehicleDurability: "+fVehicleDurability);
	}
	
	/// <summary>
	/// Counts the level checkmark keys that exist, from Level_01_checkmark to Level_99_checkmark.
	/// Only the presence of a key counts, so the result ranges from 0 to 99.
	/// </summary>
	public static void LoadPerformedLevels()
	{
		iPerformedLevels = 0;

		// Single-digit levels are zero-padded to match the two-digit key names.
		for (int i=1; i<10; i=i+1)
		{
			LoadPerformedLevel ("Level_0"+i+"_checkmark");
		}

		for (int i=10; i<100; i=i+1)
		{
			LoadPerformedLevel ("Level_"+i+"_checkmark");
		}
	}
	
	/// <summary>
	/// Increments the shared counter instead of returning a value, so a caller must zero
	/// iPerformedLevels first, as LoadPerformedLevels does.
	/// </summary>
	public static void LoadPerformedLevel(string sPerformedLevel)
	{
		if (PlayerPrefs.HasKey (sPerformedLevel))
		{
			iPerformedLevels++;
		}
	}

	/// <summary>
	/// Writes whatever iHighScore holds at call time and refreshes its three companions in memory
	/// and in PlayerPrefs, giving the set that Start checks. The third companion is the sum of the
	/// first two plus 14.
	/// </summary>
	public static void SaveHighScore()
	{
		PlayerPrefs.SetInt("iHighScore", iHighScore);
		
		iHSData100 = Score.iData100(iHighScore);
		PlayerPrefs.SetInt("iHSData100", iHSData100);
		
		iHSData200 = ScoreShadow.iData200(iHighScore);
		PlayerPrefs.SetInt("iHSData200", iHSData200);
		
		iHSData300 = Score.iData100(iHighScore) + ScoreShadow.iData200(iHighScore) + 14;
		PlayerPrefs.SetInt("iHSData300", iHSData300);
	}
	
	/// <summary>
	/// Engine level with the same companion scheme as SaveHighScore.
	/// </summary>
	public static void SaveEngineLevel()
	{
		PlayerPrefs.SetInt("iEngineLevel", iEngineLevel);
		
		iEngineLevel100 = Score.iData100(iEngineLevel);
		PlayerPrefs.SetInt("iEngineLevel100", iEngineLevel100);
		
		iEngineLevel200 = ScoreShadow.iData200(iEngineLevel);
		PlayerPrefs.SetInt("iEngineLevel200", iEngineLevel200);
		
		iEngineLevel300 = Score.iData100(iEngineLevel) + ScoreShadow.iData200(iEngineLevel) + 14;
		PlayerPrefs.SetInt("iEngineLevel300", iEngineLevel300);
	}

	/// <summary>
	/// Suspension level with the same companion scheme.
	/// </summary>
	public static void SaveSuspensionLevel()
	{
		PlayerPrefs.SetInt("iSuspensionLevel", iSuspensionLevel);
		
		iSuspensionLevel100 = Score.iData100(iSuspensionLevel);
		PlayerPrefs.SetInt("iSuspensionLevel100", iSuspensionLevel100);
		
		iSuspensionLevel200 = ScoreShadow.iData200(iSuspensionLevel);
		PlayerPrefs.SetInt("iSuspensionLevel200", iSuspensionLevel200);
		
		iSuspensionLevel300 = Score.iData100(iSuspensionLevel) + ScoreShadow.iData200(iSuspensionLevel) + 14;
		PlayerPrefs.SetInt("iSuspensionLevel300", iSuspensionLevel300);
	}

	/// <summary>
	/// Tire level with the same companion scheme.
	/// </summary>
	public static void SaveTiresLevel()
	{
		PlayerPrefs.SetInt("iTiresLevel", iTiresLevel);

		iTiresLevel100 = Score.iData100(iTiresLevel);
		PlayerPrefs.SetInt("iTiresLevel100", iTiresLevel100);

		iTiresLevel200 = ScoreShadow.iData200(iTiresLevel);
		PlayerPrefs.SetInt("iTiresLevel200", iTiresLevel200);
		
		iTiresLevel300 = Score.iData100(iTiresLevel) + ScoreShadow.iData200(iTiresLevel) + 14;
		PlayerPrefs.SetInt("iTiresLevel300", iTiresLevel300);
	}

	/// <summary>
	/// Multiplies the object's x scale by screenRatio, keeps y and forces z to 1. Each call
	/// multiplies again, so two calls on one object apply the factor twice.
	/// </summary>
	public static void SetScreenRatio(GameObject iGameObject)
	{
		iGameObject.transform.localScale = new Vector3(iGameObject.transform.localScale.x*screenRatio, iGameObject.transform.localScale.y, 1f);
	}
	
	/// <summary>
	/// Returns true for carrier data or local network reachability and false for NotReachable. It
	/// also stores the answer in bInternetConnection for other scripts.
	/// </summary>
	public static bool CheckInternetConnection()
	{
		bInternetConnection = false;

		if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
		{
			bInternetConnection = true;
		}
		
		if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
		{
			bInternetConnection = true;
		}
		
		return bInternetConnection;
	}
}
