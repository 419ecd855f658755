/*
 * Targets for animation events: EndAnimation hides both straw particle objects and stops the
 * audio. StepComplete marks the given step completed through StepsOrderTemplate.instance without
 * checking the current step.
 */
using Template;
using UnityEngine;

namespace NewtonsThirdLaw206
{
    public class EventAnimation : MonoBehaviour
    {
        public ParticleSystem straw1, straw2;
        public AudioSource audioSource;
        public void EndAnimation()
        {
            straw1.gameObject.SetActive(false);
            straw2.gameObject.SetActive(false);
            audioSource.Stop();
            
        }
        public void StepComplete(int stepIndex)
        {
            StepsOrderTemplate.instance.SetStepCompleted(stepIndex);
        }
    }
}
