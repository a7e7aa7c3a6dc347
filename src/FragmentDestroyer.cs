/*
 * Gives each fragment a random lifetime of 2 to 6 s. Impacts play a sound, and once the lifetime
 * has passed since that sound, the fragment is deactivated, spawning a destroy effect if it is
 * visible.
 */
using UnityEngine;

public class FragmentDestroyer : MonoBehaviour {
	public GameObject destroyEffect;
	public AudioClip[] audioClips;
	
	private float startTime;
	
	private float destroyTime=2f;
	
	void Awake () {
		destroyTime=UnityEngine.Random.Range(2f,6f);
	}
	
	void OnCollisionEnter2D ( Collision2D collision ){
		if(audioClips.Length>0){
			if(Time.time-startTime>1f){
				if(gameObject.GetComponent<Renderer>().isVisible){
					// At most three sounds play through this path; this script only ever
					// increments the shared counter.
					if(GlobalScript.iFXSounds<3){
						var iSoundIndex=UnityEngine.Random.Range(0,audioClips.Length);
						AudioSource.PlayClipAtPoint(audioClips[iSoundIndex], transform.position);
			
						startTime=Time.time;
						
						GlobalScript.iFXSounds+=1;
					}
				}
			}
		}
	}
	
	void Update (){
		// startTime stays 0 until a sound plays, so a fragment that never played one is not
		// deactivated here.
		if(Time.time-startTime>destroyTime && startTime!=0.0f){
			if(gameObject.GetComponent<Renderer>().isVisible){
				var randomRotation=Quaternion.Euler(0f, 0f, UnityEngine.Random.Range(0f,360f)); 
				Instantiate(destroyEffect, transform.position, randomRotation);					
			}
			
			gameObject.SetActive(false);
		}
	}
}
