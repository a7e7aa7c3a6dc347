/*
 * While a 3D collider stays inside this trigger, GlobalScript.fCameraMover holds
 * AdditionalDistance; leaving resets it.
 */
using UnityEngine;

public class CameraMover : MonoBehaviour {
	
  [SerializeField]
  private float AdditionalDistance= 10;
  
    void OnTriggerEnter(Collider other){
	  GlobalScript.fCameraMover = AdditionalDistance;
   	}
	void OnTriggerExit(Collider other){
	  GlobalScript.fCameraMover=0;
    }
	
}
