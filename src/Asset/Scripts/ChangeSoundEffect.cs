/*
 * Swaps the tap's two sounds while a collider is inside this trigger, so waterInSound plays on
 * entry and waterSound resumes on exit.
 */
using UnityEngine;

namespace Evaporation_condensation
{
    public class ChangeSoundEffect : MonoBehaviour
    {
        public TapKey tapKey;
        private void OnTriggerEnter(Collider other)
        {
            tapKey.waterSound.Stop();
            tapKey.waterInSound.Play();
        }

        private void OnTriggerExit(Collider other)
        {
            tapKey.waterInSound.Stop();
            tapKey.waterSound.Play();
        }
    }

}
