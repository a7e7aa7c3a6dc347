using UnityEngine;

namespace Prime31
{
	/// <summary>
	/// Hands the AdMob ad's end on to the game: a closed interstitial or rewarded video lifts the
	/// menu's loading overlay, and an earned reward lets UnlockScript unlock the next level.
	/// </summary>
	public class AdMobAndroidEventListener : MonoBehaviour
	{
		void OnEnable ()
		{
			AdMobAndroid.interstitialClosedEvent += AdClosed;
			AdMobAndroid.rewardedVideoClosedEvent += AdClosed;
			AdMobAndroid.rewardEarnedEvent += RewardEarned;
		}

		void OnDisable ()
		{
			AdMobAndroid.interstitialClosedEvent -= AdClosed;
			AdMobAndroid.rewardedVideoClosedEvent -= AdClosed;
			AdMobAndroid.rewardEarnedEvent -= RewardEarned;
		}

		void AdClosed ()
		{
			GlobalScript.bAdMobInterstitialAdVisible = false;
		}

		void RewardEarned ()
		{
			GlobalScript.bLookedRewardedAd = true;
		}
	}
}
