using UnityEngine;

public class AmbientSound : MonoBehaviour {

	AudioSource iAudio;

	// Use this for initialization
	void Start () {
		iAudio = gameObject.GetComponent<AudioSource>(); 
	}
	
	// Update is called once per frame
	void Update () {
		
     // Speed 4 gives volume 0.6; above 9 the volume holds at 0.1.
     if(GlobalScript.CurrentSpeed>9) iAudio.volume = 0.1f;
     else iAudio.volume = 1 - GlobalScript.CurrentSpeed/10;
	}
}
