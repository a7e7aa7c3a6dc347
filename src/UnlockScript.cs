/*
 * Runs the unlock screen. Touching the big forward button plays a rewarded ad, trying AdMob first,
 * then Unity Ads "rewardedVideo", then Chartboost. Once GlobalScript.bLookedRewardedAd is true,
 * Update unlocks the next locked level, turns the banner back on and loads scene 1. The exit
 * button goes back to scene 1 without unlocking anything. The Turn* helpers switch between the
 * "loading" visuals and the "unlock" visuals.
 */
using UnityEngine;
using Prime31;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class UnlockScript : MonoBehaviour
{
	//Load Grass is visible
	//Unlock Grass is visible

	GameObject iLoadingGrass;
	GameObject iLoadingGrassUnlock;
	GameObject iButton_Forward;
	GameObject iButton_Forward_shadow_red;
	GameObject iButton_Forward_Big;
	GameObject iButton_Exit;
	
	/// <summary>
	/// Latches on touch start and clears on touch end, so one touch triggers the buttons only once.
	/// </summary>
	private bool Touched;

	//--------------- INIT ----------------//
	void Awake()
	{
		// Each of these objects must exist in the scene, because their renderers are used right
		// away.
		iLoadingGrass = GameObject.Find ("LoadingGrass");
		iLoadingGrass.gameObject.GetComponent<Renderer>().enabled = true;

		iLoadingGrassUnlock = GameObject.Find("LoadingGrassUnlock");
		iLoadingGrassUnlock.gameObject.GetComponent<Renderer> ().enabled = false;
		
		iButton_Forward = GameObject.Find("xForward");
		iButton_Forward.gameObject.GetComponent<Renderer>().enabled = false;

		iButton_Forward_shadow_red = GameObject.Find("xForwardButton_shadow_red");
		iButton_Forward_shadow_red.gameObject.GetComponent<Renderer>().enabled = false;

		iButton_Forward_Big = GameObject.Find("xForwardBig");

		iButton_Exit = GameObject.Find("xExitSign");
	}
	
	void Start()
	{
		// Keeps the screen awake while the player decides.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		TurnONUnlockGrass();

		TurnOFFBannerAd();

		// Requests ads ahead of time so they may be ready by the time the button is pressed.
		if (GlobalScript.CheckInternetConnection())
		{
			//There is no AdMobRewardedAd
			if (!AdMobAndroid.isRewardBasedAdReady())
			{
				AdMobAndroid.requestRewardBasedAd(GlobalScript.sAdmobAndroidRewardedID);
			}

			//There is no ChartboostRewardedAd
			if (!ChartboostAndroid.hasCachedRewardedVideo("Default"))
			{
				ChartboostAndroid.cacheRewardedVideo("Default");
			}
		}
	}

	void Update ()
	{
		// Runs the unlock once per set of the flag, because the flag is cleared before the level
		// is unlocked and the scene changes.
		if (GlobalScript.bLookedRewardedAd)
		{
			TurnONLoadingGrass();

			GlobalScript.bLookedRewardedAd = false;
			UnlockNextLevel();
			TurnONBannerAd();
			LoadMenu();
		}
	}

	void OnGUI()
	{
		// Reacts only when exactly one finger is down.
		if (Input.touchCount > 0 && Input.touchCount == 1)
		{
			// Touch began
			if (Input.GetTouch(0).phase == TouchPhase.Began)
			{
				if (!Touched)
				{
					Touched = true;
					
					//BIG FORWARD BUTTON
					if (iButton_Forward_Big.GetComponent<GUITexture>().HitTest (Input.GetTouch (0).position))
					{
						if (GlobalScript.CheckInternetConnection())
						{
							if (AdMobAndroid.isRewardBasedAdReady())
							{
								// This path clears bLookedRewardedAd instead of setting it, so
								// Update does not unlock on this touch. The next ad is requested
								// right away.
								GlobalScript.bAdMobInterstitialAdVisible = true;

								TurnONLoadingGrass();

								GlobalScript.bLookedRewardedAd = false;
								AdMobAndroid.showRewardBasedAd();
								AdMobAndroid.requestRewardBasedAd(GlobalScript.sAdmobAndroidRewardedID);

								TurnONUnlockGrass();

								print("Show AdMobRewardedAd");
							}
							
							else
							{
								if (Advertisement.IsReady("rewardedVideo"))
								{
									TurnONLoadingGrass();

									Advertisement.Show("rewardedVideo");

									// The flag is set as soon as the ad is shown, so the next
									// Update unlocks a level and leaves the scene.
									GlobalScript.bLookedRewardedAd = true;

									TurnONUnlockGrass();

									print("Show UnityRewardedAd");
								}
								
								else
								{
									if (ChartboostAndroid.hasCachedRewardedVideo("Default"))
									{
										TurnONLoadingGrass();

										ChartboostAndroid.showRewardedVideo("Default");
										ChartboostAndroid.cacheRewardedVideo("Default");

										GlobalScript.bLookedRewardedAd = true;

										TurnONUnlockGrass();

										print("Show ChartboostRewardedAd");
									}

									else
									{
										// With no ad ready, it asks both providers again and shows
										// the red shadow until the touch ends.
										print("There is NO AdMobRewardedAd");

										if (!AdMobAndroid.isRewardBasedAdReady())
										{
											AdMobAndroid.requestRewardBasedAd(GlobalScript.sAdmobAndroidRewardedID);
										}

										print("There is NO UnityRewardedAd");
										print("There is NO ChartboostRewardedAd");

										if (!ChartboostAndroid.hasCachedRewardedVideo("Default"))
										{
											ChartboostAndroid.cacheRewardedVideo("Default");
										}

										TurnONUnlockGrass();
										iButton_Forward_shadow_red.gameObject.GetComponent<Renderer>().enabled = true;
									}
								}
							}
						}
						
						else
						{
							// Without internet, it only shows the red shadow.
							TurnONUnlockGrass();
							iButton_Forward_shadow_red.gameObject.GetComponent<Renderer>().enabled = true;
						}
					}
					
					//EXIT BUTTON
					if (iButton_Exit.GetComponent<GUITexture>().HitTest(Input.GetTouch(0).position))
					{
						// Goes back to scene 1 without touching bLookedRewardedAd, so nothing is
						// unlocked.
						TurnONLoadingGrass();

						TurnONBannerAd();
						LoadMenu();
					}
				}
			}

			// Touch ended
			if (Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				Touched = false;
				// Hides the red shadow that a failed press showed.
				iButton_Forward_shadow_red.gameObject.GetComponent<Renderer>().enabled = false;
			}
		}
	}
	
	//---------------FUNCTIONS----------------------//	
	
	//*****************************************************************************//
	private void UnlockNextLevel ()
	{
		//Levelek 01...09
		string sName = "Level_01";
		// Unlocks the first level whose key is missing, checking "Level_01" to "Level_09" first.
		// For example, with keys 01 to 03 present, it sets "Level_04".
		for (int i = 1; i < 10; i++)
		{
			sName = "Level_0" + i;

			if (!PlayerPrefs.HasKey(sName))
			{
				PlayerPrefs.SetInt(sName, 1);
				PlayerPrefs.Save();

				print("Unlocked [" + sName + "]");

				return;
			}
		}

		// Then checks "Level_10" up to iMaxGameLevels - 1. If every key already exists, nothing
		// changes.
		for (int i = 10; i < GlobalScript.iMaxGameLevels; i++)
		{
			sName = "Level_" + i;

			if (!PlayerPrefs.HasKey(sName))
			{
				PlayerPrefs.SetInt(sName, 1);
				PlayerPrefs.Save();

				print("Unlocked [" + sName + "]");

				return;
			}
		}
	}
	
	/// <summary>
	/// Shows the unlock visuals and the forward button, and hides the loading art and the red
	/// shadow.
	/// </summary>
	private void TurnONUnlockGrass ()
	{
		iLoadingGrass.gameObject.GetComponent<Renderer>().enabled = false;

		iLoadingGrassUnlock.gameObject.GetComponent<Renderer>().enabled = true;

		iButton_Forward.gameObject.GetComponent<Renderer>().enabled = true;

		iButton_Forward_shadow_red.gameObject.GetComponent<Renderer>().enabled = false;
	}

	/// <summary>
	/// The reverse of TurnONUnlockGrass: it shows only the loading art.
	/// </summary>
	private void TurnONLoadingGrass ()
	{
		iLoadingGrass.gameObject.GetComponent<Renderer>().enabled = true;
		
		iLoadingGrassUnlock.gameObject.GetComponent<Renderer>().enabled = false;

		iButton_Forward.gameObject.GetComponent<Renderer>().enabled = false;

		iButton_Forward_shadow_red.gameObject.GetComponent<Renderer>().enabled = false;
	}
	
	/// <summary>
	/// With the StartApp banner flag set, it removes that banner and hides AdMob's. Otherwise it
	/// hides AdMob's banner and clears bAdMobInterstitialAdVisible.
	/// </summary>
	private void TurnOFFBannerAd ()
	{
		//AD
		if (Application.platform == RuntimePlatform.Android)
		{
			if (GlobalScript.bStartAppBanner)
			{
				StartApp.StartAppWrapper.removeBanner(StartApp.StartAppWrapper.BannerPosition.BOTTOM);
				AdMobAndroid.hideBanner(true);
			}
			
			else
			{
				AdMobAndroid.hideBanner(true);
				GlobalScript.bAdMobInterstitialAdVisible = false;
			}
		}
	}
	
	private void TurnONBannerAd ()
	{
		if (Application.platform == RuntimePlatform.Android && GlobalScript.CheckInternetConnection())
		{
			// Uses StartApp only on phones whose YDPI is below 390 while the flag is set.
			// Otherwise it shows AdMob's banner and clears the flag, so later calls go straight to
			// AdMob.
			if (GlobalScript.bStartAppBanner && (DisplayMetricsAndroid.YDPI < 390) && GlobalScript.bThisDeviceIsPhone)
			{
				StartApp.StartAppWrapper.addBanner(StartApp.StartAppWrapper.BannerType.AUTOMATIC, StartApp.StartAppWrapper.BannerPosition.BOTTOM);
			}
			
			else
			{
				AdMobAndroid.hideBanner(false);
				GlobalScript.bStartAppBanner = false;
			}
		}
	}
	
	private void LoadMenu ()
	{
		// Loads the scene at build index 1.
		SceneManager.LoadScene (1);
	}
}
