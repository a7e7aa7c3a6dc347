/*
 * Only on Android, initializes the ChartboostAndroid plugin with the ID and signature stored on
 * GlobalScript. The shared GlobalScript.bChartBoostPluginScriptStarted flag stops a second init
 * when this script wakes again.
 */
using UnityEngine;
using Prime31;

public class ChartboostPluginScript : MonoBehaviourGUI
{
	
    #region MonoBehaviour Methods

	void Awake()
	{
		// Set the app Id and app Signature supplied in the Chartboost Dashboard
		if(Application.platform==RuntimePlatform.Android){
			// Offline runs leave the started flag false, so a later Awake of this script can still
			// initialize.
			if(GlobalScript.CheckInternetConnection()==true){
				if(GlobalScript.bChartBoostPluginScriptStarted==false){
					ChartboostAndroid.init( GlobalScript.sChartBoostAndroidAppID, GlobalScript.sChartBoostAndroidAppSignature, true );
				
					GlobalScript.bChartBoostPluginScriptStarted=true;
				
					print("ChartBoostPluginScript Started");
				}else{
					print("ChartBoostPluginScript ALREADY Started");
				}
			}else{
				print("There is NO Internet Connection...");
			}
		}
	}

    #endregion

}
