// Stand-in for the DisplayMetricsAndroid helper that reads Android's display metrics: the
// vertical dpi is the stand-in phone's screen dpi.
using UnityEngine;

public static class DisplayMetricsAndroid
{
	public static float YDPI { get { return Screen.dpi; } }
}
