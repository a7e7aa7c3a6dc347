/*
 * On a hit from a Vehicle or Wheel faster than DebrisMagnitude, spawns four clones of every prefab
 * in iFragments around this object, then deactivates it. Each clone gets a random rotation,
 * position offset and impulse, so three prefabs yield twelve new objects per break. Pieces are
 * created with Instantiate at the moment of breaking rather than enabled from the scene.
 */
using UnityEngine;

public class Fragments_old : MonoBehaviour {
	public GameObject[] iFragments;
	/// <summary>
	/// Loop index held as a field; each collision resets it to 0, so no state carries between hits.
	/// </summary>
	private int i;
	public int DebrisMagnitude=18;
	
	/// <summary>
	/// Overwritten before every clone is made, so this identity rotation is never used for a spawn.
	/// </summary>
	Quaternion randomRotation=Quaternion.Euler(0f, 0f, 0f);
	
	void OnCollisionEnter2D ( Collision2D collision ){
		// The magnitude must strictly exceed the threshold, e.g. an impact of exactly 18 does not
		// break the object.
		if(collision.relativeVelocity.magnitude>DebrisMagnitude){
			if (collision.gameObject.tag=="Vehicle" || collision.gameObject.tag=="Wheel"){
				for (i=0;i<iFragments.Length;i++){
					//Fragment 1
					randomRotation=Quaternion.Euler(0f, 0f, UnityEngine.Random.Range(0f,360f)); 
					
					// Each clone lands within 2 units left or right and 1 unit up or down of this
					// object, and keeps its z.
					GameObject clone1=(GameObject)Instantiate(iFragments[i],
						new Vector3((gameObject.transform.position.x+UnityEngine.Random.Range(-2f,2f)),
							(gameObject.transform.position.y+UnityEngine.Random.Range(-1f,1f)),
								gameObject.transform.position.z),
						randomRotation);
					
					clone1.GetComponent<Rigidbody2D>().AddForce(new Vector2(UnityEngine.Random.Range(-5f, 5f), UnityEngine.Random.Range(-5f, 5f)), ForceMode2D.Impulse);
					// Velocity is assigned after the impulse, sending clones back along the hit at
					// one fifth of its speed, e.g. (10,-5) becomes (-2,1).
					clone1.GetComponent<Rigidbody2D>().velocity = collision.relativeVelocity*-0.2f;
					
					//Fragment 2
					randomRotation=Quaternion.Euler(0f, 0f, UnityEngine.Random.Range(0f,360f)); 
					
					// The second, third and fourth blocks repeat the first clone's placement and
					// motion and differ only in their random draws.
					GameObject clone2=(GameObject)Instantiate(iFragments[i],
						new Vector3((gameObject.transform.position.x+UnityEngine.Random.Range(-2f,2f)),
							(gameObject.transform.position.y+UnityEngine.Random.Range(-1f,1f)),
								gameObject.transform.position.z),
						randomRotation);
					
					clone2.GetComponent<Rigidbody2D>().AddForce(new Vector2(UnityEngine.Random.Range(-5f, 5f), UnityEngine.Random.Range(-5f, 5f)), ForceMode2D.Impulse);
					clone2.GetComponent<Rigidbody2D>().velocity = collision.relativeVelocity*-0.2f;
					
					//Fragment 3
					randomRotation=Quaternion.Euler(0f, 0f, UnityEngine.Random.Range(0f,360f)); 
					
					GameObject clone3=(GameObject)Instantiate(iFragments[i],
						new Vector3((gameObject.transform.position.x+UnityEngine.Random.Range(-2f,2f)),
							(gameObject.transform.position.y+UnityEngine.Random.Range(-1f,1f)),
								gameObject.transform.position.z),
						randomRotation);
					
					clone3.GetComponent<Rigidbody2D>().AddForce(new Vector2(UnityEngine.Random.Range(-5f, 5f), UnityEngine.Random.Range(-5f, 5f)), ForceMode2D.Impulse);
					clone3.GetComponent<Rigidbody2D>().velocity = collision.relativeVelocity*-0.2f;
					
					//Fragment 4
					randomRotation=Quaternion.Euler(0f, 0f, UnityEngine.Random.Range(0f,360f)); 
					
					GameObject clone4=(GameObject)Instantiate(iFragments[i],
						new Vector3((gameObject.transform.position.x+UnityEngine.Random.Range(-2f,2f)),
							(gameObject.transform.position.y+UnityEngine.Random.Range(-1f,1f)),
								gameObject.transform.position.z),
						randomRotation);
					
					clone4.GetComponent<Rigidbody2D>().AddForce(new Vector2(UnityEngine.Random.Range(-5f, 5f), UnityEngine.Random.Range(-5f, 5f)), ForceMode2D.Impulse);
					clone4.GetComponent<Rigidbody2D>().velocity = collision.relativeVelocity*-0.2f;
				}
				
				print(collision.relativeVelocity.magnitude);
				
				// The source object is hidden only after all clones exist, and the clones then
				// move independently.
				gameObject.SetActive(false);
			}
		}
	}
}
