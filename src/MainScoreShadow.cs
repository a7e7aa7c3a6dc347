/*
 * Enables and scales the GUIText on the object named "MainScoreShadow", then clears this
 * component's text. It also offers a helper that maps a score to a derived integer.
 */
using UnityEngine;

public class MainScoreShadow : MonoBehaviour
{
	private GameObject iMainScoreShadow;

	//------------------ INIT -----------------//
	void Start ()
	{
		iMainScoreShadow = GameObject.Find("MainScoreShadow");
		iMainScoreShadow.GetComponent<GUIText>().enabled = true;
		GlobalScript.SetScreenRatio(iMainScoreShadow);

		// Starts with empty text, so nothing shows until other code writes to it.
		GetComponent<GUIText>().text = "";
	}

	//---------------UPDATE----------------------//
	void xUpdate ()
	{
	}

	//---------------FUNCTIONS----------------------//

	//*****************************************************************************//
	public static int iData200(int iData)
	{
		// Gives the same result as ScoreShadow.iData200: an input of 10 gives 10 * 5 + 14 = 64.
		return (iData * 5) + 14;
	}
}
