/*
 * On Android, with an internet connection, starts the StartApp SDK once per run, guarded by a
 * static GlobalScript flag. It then downloads a version text and sets bNewVersionAvailable when
 * that number is greater than nEHR_current_version. xOnGUI holds buttons that show, load or remove
 * StartApp ads.
 */
using UnityEngine;

public class StartAppPluginScript : MonoBehaviour
{
	//------------ INIT ---------//
	void Awake()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (GlobalScript.CheckInternetConnection())
			{
				if (!GlobalScript.bStartAppPluginScriptStarted)
				{
					StartApp.StartAppWrapper.init();
					GlobalScript.bStartAppPluginScriptStarted = true;

					print("StartAppPluginScript Started");

					WWW www = new WWW("http://www.gamehost.example/updates/version.txt");
					// Spins until the download finishes, so Awake does not return before then.
					while (!www.isDone) { }

					// On error EHR_version keeps its earlier value.
					if (www.error == null)
					{
						GlobalScript.EHR_version = www.text;
					}

					print("www.text:" + GlobalScript.EHR_version);

					//string -> int
					int.TryParse(GlobalScript.EHR_version, out GlobalScript.nEHR_version);
					// The parse on the line above sets nEHR_version to 0 when the text is not a
					// whole number.
					print(GlobalScript.nEHR_version);
					
					if (GlobalScript.nEHR_current_version < GlobalScript.nEHR_version)
					{
						GlobalScript.bNewVersionAvailable = true;
					}

					print("New version available:" + ((GlobalScript.bNewVersionAvailable) ? "TRUE" : "FALSE"));
				}

				else
				{
					print("StartAppPluginScript ALREADY Started");
					print(GlobalScript.nEHR_version);
				}
			}

			else
			{
				print("There is NO Internet Connection...");
			}
		}
	}

	void xOnGUI()
    {
        if (GUILayout.Button("Display Ad"))
        {
            // Banner show
            StartApp.StartAppWrapper.addBanner(StartApp.StartAppWrapper.BannerType.AUTOMATIC, StartApp.StartAppWrapper.BannerPosition.BOTTOM);
        }
        // Loads the next ad right after each splash or interstitial is shown, so another one is
        // ready.
        if (GUILayout.Button("Display bigAd Ad (Splash)"))
        {
            StartApp.StartAppWrapper.showSplash();
            StartApp.StartAppWrapper.loadAd();
        }

        if (GUILayout.Button("Display bigAd Ad (Interstitial)"))
        {
            StartApp.StartAppWrapper.showAd();
            StartApp.StartAppWrapper.loadAd();
        }

        // Remove the banner from the screen
        if (GUILayout.Button("Remove Ad"))
        {
            StartApp.StartAppWrapper.removeBanner(StartApp.StartAppWrapper.BannerPosition.BOTTOM);
        }
    }
}
