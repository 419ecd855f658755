/*
 * Starts every assigned particle system after a delay, measured in seconds, once playParticles is
 * called.
 */
using UnityEngine;
using System.Collections;

public class PlayParticleArray : MonoBehaviour
{

    public ParticleSystem[] particles;
    public float delay = 2f;

    public void playParticles()
    {
        StartCoroutine(PlayParticlesAfterDelay());
    }

    private IEnumerator PlayParticlesAfterDelay()
    {
        yield return new WaitForSeconds(delay);

        foreach (var item in particles)
        {

            // Null slots in the array are skipped.
            if (item != null)
                item.Play();
        }
    }


}
