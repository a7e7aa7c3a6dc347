/*
 * Shows the level-progress and gold line on a GUIText when the scene starts, and offers a
 * score-derived integer helper. Start finds the object named "MainScore", enables its GUIText and
 * scales it with GlobalScript.SetScreenRatio before writing the text.
 */
using UnityEngine;

public class MainScore : MonoBehaviour
{
	private GameObject iMainScore;

	//------------------ INIT -----------------//
	void Start ()
	{
		iMainScore = GameObject.Find("MainScore");
		iMainScore.GetComponent<GUIText>().enabled = true;
		GlobalScript.SetScreenRatio(iMainScore);

		// Builds from GlobalScript values, for example "Level 3 / 20 and 150 Gold" when 3 levels
		// are done out of 20 and the high score is 150.
		GetComponent<GUIText>().text = "Level " + GlobalScript.iPerformedLevels + " / " + GlobalScript.iMaxGameLevels + " and " + GlobalScript.iHighScore + " Gold";
	}

	//---------------UPDATE----------------------//
	void xUpdate ()
	{
	}

	//---------------FUNCTIONS----------------------//

	//*****************************************************************************//
	public static int iData100(int iData)
	{
		// Gives the same result as Score.iData100: an input of 10 gives 10 * 3 + 14 = 44.
		return (iData * 3) + 14;
	}

}
