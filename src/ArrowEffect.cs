/*
 * On its first trigger contact with a Vehicle- or Wheel-tagged collider, the object plays a random
 * clip, spawns an effect and fires the shared explosionParticle system. It then rises and destroys
 * itself, and bUp blocks any repeat hits.
 */
using UnityEngine;

public class ArrowEffect : MonoBehaviour {

	public GameObject CollisonEffect;
	private ParticleSystem explosionFX;
	public AudioClip[] collisionClips;

	bool bUp;
	float fYPos;

	// Use this for initialization
	void Start () {
		explosionFX = GameObject.Find("explosionParticle").GetComponent<ParticleSystem>();
		fYPos = transform.position.y;
	}
	
	// Update is called once per frame
	void Update () {
		if(bUp){
			transform.position = new Vector3(transform.position.x,transform.position.y + 0.3f,transform.position.z);

			// Rising 0.3 per frame, it passes 10 units above its start after 34 frames.
			if(transform.position.y-fYPos>10) Destroy(gameObject);
		}
	}

	void OnTriggerEnter2D(Collider2D other) {
	if(!bUp){
	if(other.tag=="Vehicle" || other.tag=="Wheel"){

		// collisionClips needs at least one clip, because an empty array gives index 0 out of
		// range.
		int iRandomClip = Random.Range(0,collisionClips.Length);

		AudioSource.PlayClipAtPoint(collisionClips[iRandomClip],transform.position);
		Quaternion rot = Quaternion.Euler(0, 0, Random.Range(0f,360f));
        Instantiate(CollisonEffect, transform.position, rot);
		explosionFX.transform.position = transform.position;
		explosionFX.Play();
		
		bUp = true;
	  }
	}
  }
}
