/*
 * Keeps the body kinematic until a Vehicle or Wheel touches it, then hands it to physics.
 */
using UnityEngine;

public class Elevator : MonoBehaviour {
    void Awake(){
		GetComponent<Rigidbody2D>().isKinematic=true;
	}
	
	void OnCollisionEnter2D (Collision2D collision){
		if (collision.gameObject.tag=="Vehicle" || collision.gameObject.tag=="Wheel"){
			GetComponent<Rigidbody2D>().isKinematic=false;
		}
	}
}
