/*
 * After each frame's updates, shows the renderer only while the object is within 64 units of the
 * main camera.
 */
using UnityEngine;

public class Distance : MonoBehaviour {
	void LateUpdate(){
		if(Vector3.Distance(Camera.main.transform.position,transform.position)>64f){
			gameObject.GetComponent<Renderer>().enabled = false;
		}else{
			gameObject.GetComponent<Renderer>().enabled = true;
		}
	}
}
