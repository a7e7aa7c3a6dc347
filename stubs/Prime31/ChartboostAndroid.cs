// Stand-in for the Prime31 Chartboost plug-in for Android. No ad service is reached: each call
// prints; cache* makes an ad cached for that location while the phone is online, hasCached*
// tells, show* uses it up.
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class ChartboostAndroid
	{
		static readonly HashSet<string> cached = new HashSet<string> ();

		static void Say (string call)
		{
			Engine.Print ("ChartboostAndroid." + call);
		}

		public static void init (string appId, string appSignature, bool shouldRequestInterstitialsInFirstSession)
		{
			Say ("init(" + appId + ", " + appSignature + ", " + shouldRequestInterstitialsInFirstSession + ")");
		}

		public static void cacheInterstitial (string location) { Cache ("interstitial", location); }
		public static bool hasCachedInterstitial (string location) { return HasCached ("interstitial", location); }
		public static void showInterstitial (string location) { Show ("interstitial", location); }

		public static void cacheRewardedVideo (string location) { Cache ("rewardedVideo", location); }
		public static bool hasCachedRewardedVideo (string location) { return HasCached ("rewardedVideo", location); }
		public static void showRewardedVideo (string location) { Show ("rewardedVideo", location); }

		static void Cache (string kind, string location)
		{
			Say ("cache " + kind + "(" + location + ")");
			if (Engine.Online) {
				cached.Add (kind + "/" + location);
			}
		}

		static bool HasCached (string kind, string location)
		{
			bool has = cached.Contains (kind + "/" + location);
			Say ("hasCached " + kind + "(" + location + ") = " + has);
			return has;
		}

		static void Show (string kind, string location)
		{
			Say ("show " + kind + "(" + location + ")");
			cached.Remove (kind + "/" + location);
		}
	}
}
