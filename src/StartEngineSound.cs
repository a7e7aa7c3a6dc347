/*
 * Plays one randomly chosen clip from soundClips at this object's position on Awake. The array
 * needs at least one clip.
 */
using UnityEngine;

public class StartEngineSound : MonoBehaviour
{
	public AudioClip[] soundClips;

    //------------ INIT ----------------//
    void Awake()
    {
		int iRandClip = Random.Range(0, soundClips.Length);
		AudioSource.PlayClipAtPoint(soundClips[iRandClip], transform.position);
    }
}
