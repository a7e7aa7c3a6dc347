/*
 * Makes a pickup react the first time a wheel or vehicle touches it. It plays a random clip,
 * spawns an effect, moves the shared explosion particles to the pickup and adds its points to
 * Score.iScore. After that the pickup rises until it is destroyed. A negative iPoint ends the
 * level instead and writes progress and high-score values to PlayerPrefs.
 */
using UnityEngine;

public class PointEffect : MonoBehaviour
{
    /// <summary>
    /// A positive value adds that many points, a negative value ends the level, and zero only plays
    /// the effects.
    /// </summary>
    public int iPoint = 1;
    public GameObject CollisonEffect;

    private ParticleSystem explosionFX;
    public AudioClip[] collisionClips;

    private bool bUp;
    /// <summary>
    /// Holds the starting height, so the rise in Update can be measured from where the pickup
    /// began.
    /// </summary>
    private float fYPos;

	//--------------- INIT ----------------//
    void Start()
    {
        explosionFX = GameObject.Find("explosionParticle").GetComponent<ParticleSystem>();
        fYPos = transform.position.y;
    }

	//--------------- UPDATE ----------------//
    void Update()
    {
        // Rises 0.3 units each frame, so the rise depends on frame rate. After 34 frames the
        // pickup is 10.2 units up and is destroyed.
        if (bUp == true) {
            float yTransition = transform.position.y + 0.3f;
            transform.position = new Vector3(transform.position.x, yTransition, transform.position.z);

            if (transform.position.y - fYPos > 10) {
                Destroy(gameObject);
            }
        }
    }

	void OnTriggerEnter2D(Collider2D other)
	{
		// The rising state blocks any further hits, so each pickup scores and plays its effects at
		// most once.
		if (bUp == false) {
			if (other.tag == "Wheel" || other.tag == "Vehicle") {
				// collisionClips needs at least one entry, because Random.Range(0, n) picks an
				// index from 0 to n - 1.
				int iRandClip = Random.Range(0, collisionClips.Length);
				AudioSource.PlayClipAtPoint(collisionClips[iRandClip], transform.position);

				Quaternion iRotation = Quaternion.Euler(0, 0, Random.Range(0f, 360f));
				Instantiate(CollisonEffect, transform.position, iRotation);

				explosionFX.transform.position = transform.position;
				explosionFX.Play();

				bUp = true;

				Score.iScore += (iPoint > 0) ? iPoint : 0;

				// Sets both game flags, marks the current level as done, and clears its "_new" and
				// "_mod" keys.
				if (iPoint < 0) {
					GlobalScript.bGameOver = true;
					GlobalScript.bGameComplete = true;

					// Writes the level key only when it is missing, so an existing value is kept.
					if (!PlayerPrefs.HasKey(GlobalScript.sCurrentLevel)) {
						PlayerPrefs.SetInt(GlobalScript.sCurrentLevel, 1);
					}

					if (PlayerPrefs.HasKey((GlobalScript.sCurrentLevel) + "_new")) {
						PlayerPrefs.DeleteKey((GlobalScript.sCurrentLevel) + "_new");
					}

					if (PlayerPrefs.HasKey((GlobalScript.sCurrentLevel) + "_mod")) {
						PlayerPrefs.DeleteKey((GlobalScript.sCurrentLevel) + "_mod");
					}

					PlayerPrefs.SetInt((GlobalScript.sCurrentLevel) + "_checkmark", 1);

					// Adds the run's score to the stored total, then saves each derived value
					// beside it.
					GlobalScript.iHighScore += Score.iScore;
					PlayerPrefs.SetInt("iHighScore", GlobalScript.iHighScore);

					GlobalScript.iHSData100 = Score.iData100(GlobalScript.iHighScore);
					PlayerPrefs.SetInt("iHSData100", GlobalScript.iHSData100);

					GlobalScript.iHSData200 = ScoreShadow.iData200(GlobalScript.iHighScore);
					PlayerPrefs.SetInt("iHSData200", GlobalScript.iHSData200);

					// Works out to 8 * total + 42. For a total of 10 this gives 44 + 64 + 14 =
					// 122.
					GlobalScript.iHSData300 = (Score.iData100(GlobalScript.iHighScore)) + (ScoreShadow.iData200(GlobalScript.iHighScore)) + 14;
					PlayerPrefs.SetInt("iHSData300", GlobalScript.iHSData300);

					// Writes the prefs to disk before the level list is reloaded and the ad is
					// shown.
					PlayerPrefs.Save();
					GlobalScript.LoadPerformedLevels();

					CarController2D.xShowAd();
				}
			}
		}
	}
}
