// Stand-in for the Prime31 AdMob plug-in for Android (AdMobAndroid, AdMobAndroidAd,
// AdMobAdPlacement). No ad service is reached: each call prints. A requested interstitial or
// rewarded video is ready while the phone is online; showing one uses it up, and it closes at
// once, raising the closed event (and, for a rewarded video, the reward event first).
using System;
using UnityEngine;

namespace Prime31
{
	public enum AdMobAndroidAd
	{
		Banner,
		MediumRectangle
	}

	public enum AdMobAdPlacement
	{
		BottomRight
	}

	public static class AdMobAndroid
	{
		public static event Action interstitialClosedEvent;
		public static event Action rewardedVideoClosedEvent;
		public static event Action rewardEarnedEvent;

		static bool interstitialReady, rewardedReady;

		static void Say (string call)
		{
			Engine.Print ("AdMobAndroid." + call);
		}

		public static void createBanner (string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement)
		{
			Say ("createBanner(" + adUnitId + ", " + type + ", " + placement + ")");
		}

		public static void hideBanner (bool shouldHide)
		{
			Say ("hideBanner(" + shouldHide + ")");
		}

		public static void requestInterstitial (string adUnitId)
		{
			Say ("requestInterstitial(" + adUnitId + ")");
			interstitialReady |= Engine.Online;
		}

		public static bool isInterstitialReady ()
		{
			Say ("isInterstitialReady() = " + interstitialReady);
			return interstitialReady;
		}

		public static void displayInterstitial ()
		{
			Say ("displayInterstitial()");
			if (interstitialReady) {
				interstitialReady = false;
				Say ("interstitial closed");
				if (interstitialClosedEvent != null) {
					interstitialClosedEvent ();
				}
			}
		}

		public static void requestRewardBasedAd (string adUnitId)
		{
			Say ("requestRewardBasedAd(" + adUnitId + ")");
			rewardedReady |= Engine.Online;
		}

		public static bool isRewardBasedAdReady ()
		{
			Say ("isRewardBasedAdReady() = " + rewardedReady);
			return rewardedReady;
		}

		public static void showRewardBasedAd ()
		{
			Say ("showRewardBasedAd()");
			if (rewardedReady) {
				rewardedReady = false;
				Say ("reward earned");
				if (rewardEarnedEvent != null) {
					rewardEarnedEvent ();
				}
				Say ("rewarded video closed");
				if (rewardedVideoClosedEvent != null) {
					rewardedVideoClosedEvent ();
				}
			}
		}
	}
}
