/*
 * Turns on an optional effect object and audio, then turns both off after duration seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ReactionOfMetalsWithDiluteHydrochloricAcid
{
    public class PlayEffect : MonoBehaviour
    {
        public AudioSource audioSource;
        public GameObject effect;
        public float duration;

        public void Play()
        {

            if (effect)
            {
                effect.SetActive(true);
            }

            if (audioSource)
            {
                audioSource.Play();
            }
            // The timer starts even when neither field is set, and each Play call starts its own
            // timer.
            StartCoroutine(StopSoundAfter());
        }

        private IEnumerator StopSoundAfter()
        {
            yield return new WaitForSeconds(duration);
            if (effect)
            {
                effect.SetActive(false);
            }
            if (audioSource)
            {
                audioSource.Stop();
            }
        }
    }
}
