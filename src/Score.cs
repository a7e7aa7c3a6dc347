/*
 * Keeps the run's score in the static iScore, which other scripts such as PointEffect add to.
 * Start resets it to 0, and Update rewrites the GUIText only when the value has changed.
 */
using UnityEngine;

public class Score : MonoBehaviour
{
	public static int iScore = 0;
	private int previousScore;

	//------------------ INIT -----------------//
	void Start ()
	{
		iScore = 0;
		previousScore = 0;
		GetComponent<GUIText>().text = iScore.ToString();
	}

	//---------------UPDATE----------------------//
	void Update ()
	{
		// Comparing with the last shown value avoids building a new string every frame.
		if (previousScore != iScore)
		{
			GetComponent<GUIText>().text = iScore.ToString();
			previousScore = iScore;
		}
	}

	//---------------FUNCTIONS----------------------//

	//*****************************************************************************//
	public static int iData100(int iData)
	{
		// For a score of 10 this gives 10 * 3 + 14 = 44.
		return (iData * 3) + 14;
	}
}
