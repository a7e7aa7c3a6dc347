/*
 * Shows GlobalScript.iHighScore in this object's GUIText as e.g. "120 Gold". The text is rewritten
 * only when the value differs from the last one shown.
 */
using UnityEngine;

public class CurrentPosition : MonoBehaviour {
	public static int iMainScore=0;
	private int previousMainScore = 0;
	
	void Start () {
		iMainScore=GlobalScript.iHighScore;
		
		GetComponent<GUIText>().text = iMainScore.ToString();
		GetComponent<GUIText>().text+=" Gold";
	}
	
	void Update () {
		iMainScore=GlobalScript.iHighScore;
		
		if(previousMainScore != iMainScore){
			GetComponent<GUIText>().text = iMainScore.ToString();
			
			previousMainScore = iMainScore ;
			
			GetComponent<GUIText>().text+=" Gold";
		}
	}
	
	/// <summary>
	/// Returns 3*iData+14, e.g. 10 gives 44.
	/// </summary>
	public static int iData100(int iData){
		return (iData*3+14);
	}
}
