/*
 * Marks one chalk as placed and plays all its particle systems one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace Rock_dissolution
{
    public class ChalkEvent : MonoBehaviour
    {
        private bool fixChalks;
        public ParticleSystem[] particleSystems;
        public bool FixChalks { get => fixChalks; set => fixChalks = value; }

        public void PlayEffects()
        {
            StartCoroutine(EnableEffect());
            // Set at once, before the particles start, so ExperimentManager.ChalksFixed counts it
            // straight away.
            FixChalks = true;
        }

        IEnumerator EnableEffect()
        {
            yield return new WaitForSeconds(1);
            foreach (var item in particleSystems)
            {
                item.Play();
            }

        }

    }
}
