/*
 * When this object hits anything not tagged Wheel or Weight, plays a random clip and spawns two
 * randomly rotated effects at the first contact point, at most once per 0.15 s. Hard impacts set
 * GlobalScript.bChangeCarLastSkin.
 */
using UnityEngine;

public class CollisionEffect : MonoBehaviour {
	public GameObject CollisonEffect;
	public GameObject explosionFX;
	public AudioClip[] collisionClips;
	private float startTime;
	public float DebrisMagnitude=30f;
	
	void Awake(){
		// Scales the threshold once per instance, e.g. 30 with durability 0.5 gives 45.
		DebrisMagnitude*=(1f+GlobalScript.fVehicleDurability);
		
		print("DebrisMagnitude: "+DebrisMagnitude);
	}
	
	void OnCollisionEnter2D (Collision2D collision)
	{
		if(collision.gameObject.tag!="Wheel" && collision.gameObject.tag!="Weight"){
			if(collision.contacts.Length>0){
				var contact=collision.contacts[0];
			
				// startTime begins at 0, so the first hit once 0.15 s of play have passed gets
				// effects.
				if(Time.time-startTime>0.15f){					
					//Audio
					var iSoundIndex=UnityEngine.Random.Range(0,collisionClips.Length);
					AudioSource.PlayClipAtPoint(collisionClips[iSoundIndex], transform.position);
			
					startTime=Time.time;		
					
					Quaternion randomRotation=Quaternion.Euler(0f, 0f, UnityEngine.Random.Range(0f,360f)); 
					Instantiate(CollisonEffect, contact.point, randomRotation);	
					
					randomRotation=Quaternion.Euler(0f, 0f, UnityEngine.Random.Range(0f,360f)); 
					Instantiate(explosionFX, contact.point, randomRotation);	
				}
				
				print(collision.relativeVelocity.magnitude);
				
				// This speed check runs on every qualifying contact, even inside the cooldown.
				// Hits on LightObject never count.
				if(collision.relativeVelocity.magnitude>DebrisMagnitude && collision.gameObject.tag!="LightObject"){
					GlobalScript.bChangeCarLastSkin=true;
				}
			}
		}
	}
}
