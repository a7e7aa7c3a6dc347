// Stand-in for the Unity Ads service (UnityEngine.Advertisements): an ad is ready while the phone
// is online, and showing one prints the call. No ad is fetched or shown.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool IsReady ()
		{
			return IsReady ("defaultVideo");
		}

		public static bool IsReady (string placementId)
		{
			Engine.Print ("Advertisement.IsReady(" + placementId + ") = " + Engine.Online);
			return Engine.Online;
		}

		public static void Show ()
		{
			Show ("defaultVideo");
		}

		public static void Show (string placementId)
		{
			Engine.Print ("Advertisement.Show(" + placementId + ")");
		}
	}
}
