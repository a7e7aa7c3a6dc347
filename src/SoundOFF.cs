/*
 * Stops this object's AudioSource on every frame while GlobalScript.bGameExit is set.
 */
using UnityEngine;

public class SoundOFF : MonoBehaviour
{
	//---------------UPDATE----------------------//
	void Update ()
	{
		if (GlobalScript.bGameExit)
		{
			GetComponent<AudioSource>().Stop();
		}
	}
}
