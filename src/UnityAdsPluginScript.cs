/*
 * On Android, with an internet connection, sets GlobalScript.bUnityAdsPluginScriptStarted the
 * first time it runs and logs that. Without a connection it only logs.
 */
using UnityEngine;

public class UnityAdsPluginScript : MonoBehaviour
{
    //------------ INIT ---------//
    void Awake()
    {
		if (Application.platform == RuntimePlatform.Android)
		{
			if (GlobalScript.CheckInternetConnection())
			{
				if (!GlobalScript.bUnityAdsPluginScriptStarted)
				{
					// Because the flag is static, later scene loads skip this block.
					GlobalScript.bUnityAdsPluginScriptStarted = true;
					print("UnityAdsPluginScript Started");
				}
			}

			else
			{
				print("There is NO Internet Connection...");
			}
		}
    }
}
