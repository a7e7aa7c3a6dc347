/*
 * Each frame the speed is under 38 and the car's back wheel is sliding, plays the scene object
 * dustParticle.
 */
using UnityEngine;

public class DustEffect : MonoBehaviour {
	private ParticleSystem dustFX;
	
	void Awake (){
		dustFX=GameObject.Find("dustParticle").GetComponent<ParticleSystem>();
	}
	
	void Update () {
		if(GlobalScript.CurrentSpeed<38f && CarController2D.bBackWheelSliding==true){
			if(dustFX){
				dustFX.Play();
			}
		}
	}
}
