/*
 * On Android with an internet connection, creates one bottom-right AdMob ad and sets a
 * GlobalScript flag, so later Awake calls skip creating it while that flag stays set.
 */
using UnityEngine;
using Prime31;


public class AdmobPluginScript : MonoBehaviourGUI
{
	private void Awake()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (GlobalScript.CheckInternetConnection())
			{
				if (GlobalScript.bAdMobPluginScriptStarted == false)
				{
					// Phones get a standard banner; other devices get the larger medium-rectangle
					// format.
					if (GlobalScript.bThisDeviceIsPhone)
						AdMobAndroid.createBanner(GlobalScript.sAdmobAndroidAdID, AdMobAndroidAd.Banner, AdMobAdPlacement.BottomRight);
					else 
                        AdMobAndroid.createBanner(GlobalScript.sAdmobAndroidAdID, AdMobAndroidAd.MediumRectangle, AdMobAdPlacement.BottomRight);

					GlobalScript.bAdMobPluginScriptStarted = true;
					print("AdmobPluginScript Started");
				}else{
					print("AdmobPluginScript ALREADY Started");
				}
			}else{
				print("There is NO Internet Connection...");
			}
		}
		print("AdmobPluginScript Started");
	}
}
