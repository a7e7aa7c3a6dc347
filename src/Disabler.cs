/*
 * Hides this object's renderer on wake while the object stays active.
 */
using UnityEngine;

public class Disabler : MonoBehaviour {
	void Awake () {
		gameObject.GetComponent<Renderer>().enabled = false;
	}
}
