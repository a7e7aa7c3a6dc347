// Stand-in for the Google Analytics v4 plug-in for Unity: LogScreen prints the screen name;
// nothing is sent.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
	public void LogScreen (string title)
	{
		print ("GoogleAnalyticsV4.LogScreen(" + title + ")");
	}
}
