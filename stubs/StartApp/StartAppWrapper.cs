// Stand-in for the StartApp ad SDK's Unity wrapper: each call prints; nothing is shown.
using UnityEngine;

namespace StartApp
{
	public static class StartAppWrapper
	{
		public enum BannerType
		{
			AUTOMATIC
		}

		public enum BannerPosition
		{
			BOTTOM
		}

		static void Say (string call)
		{
			Engine.Print ("StartAppWrapper." + call);
		}

		public static void init () { Say ("init()"); }
		public static void addBanner (BannerType type, BannerPosition position) { Say ("addBanner(" + type + ", " + position + ")"); }
		public static void removeBanner (BannerPosition position) { Say ("removeBanner(" + position + ")"); }
		public static void showSplash () { Say ("showSplash()"); }
		public static void loadAd () { Say ("loadAd()"); }
		public static void showAd () { Say ("showAd()"); }
	}
}
