/*
 * Plays the particle system found on "scrapParticle" every frame while GlobalScript.CurrentSpeed
 * is below 30 and CarController2D reports the back wheel sliding.
 */
using UnityEngine;

public class ScrapEffect : MonoBehaviour
{
    private ParticleSystem scrapFX;

    void Awake()
    {
        scrapFX = GameObject.Find("scrapParticle").GetComponent<ParticleSystem>();
    }

    void Update()
    {
        if (GlobalScript.CurrentSpeed < 30 && CarController2D.bBackWheelSliding)
        {
            // Skips playing when the found object has no ParticleSystem.
            if (scrapFX)
            {
                scrapFX.Play();
            }
        }
    }
}
