/*
 * When a Vehicle or Wheel hits faster than DebrisMagnitude, swaps this object for the prebuilt
 * FragmentsMain at the same pose. Each sub-fragment is launched with 60% of the impact velocity
 * plus a random impulse.
 */
using UnityEngine;

public class Fragments : MonoBehaviour {
	public GameObject FragmentsMain;
	public GameObject[] SubFragments;
	public int DebrisMagnitude=18;
	
	void Awake () {
		// Kept inactive until the break, so the pieces neither show nor simulate beforehand.
		FragmentsMain.gameObject.SetActive(false);
	}
	
	void OnCollisionEnter2D ( Collision2D collision ){
		if(collision.relativeVelocity.magnitude>DebrisMagnitude){
			if (collision.gameObject.tag=="Vehicle" || collision.gameObject.tag=="Wheel"){
				print(collision.relativeVelocity.magnitude);
				
				FragmentsMain.gameObject.transform.position=gameObject.transform.position;
				FragmentsMain.gameObject.transform.rotation=gameObject.transform.rotation;
				
				gameObject.SetActive(false);
				FragmentsMain.gameObject.SetActive(true);
				
				for (int i=0; i<SubFragments.Length; i++){
					// Velocity is set first and the impulse adds on top, e.g. relative velocity
					// (20,0) becomes (12,0) before the random kick.
					SubFragments[i].GetComponent<Rigidbody2D>().velocity = collision.relativeVelocity*0.6f;
					SubFragments[i].GetComponent<Rigidbody2D>().AddForce(new Vector2(UnityEngine.Random.Range(-5f, 5f), UnityEngine.Random.Range(-5f, 5f)), ForceMode2D.Impulse);
				}
			}
		}
	}
}
