/*
 * Copies Score.iScore into this GUIText every frame, with no change check.
 */
using UnityEngine;

public class ScoreShadow : MonoBehaviour
{
	//---------------UPDATE----------------------//
	void Update ()
	{
		GetComponent<GUIText>().text = Score.iScore.ToString();
	}

	//---------------FUNCTIONS----------------------//

	//*****************************************************************************//
	public static int iData200(int iData)
	{
		// For a score of 10 this gives 10 * 5 + 14 = 64.
		return (iData * 5) + 14;
	}
}
