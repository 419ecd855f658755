/*
 * Counts the Checker buttons whose flag is set, and when all of them are set it plays the sound
 * and completes the current step.
 */
using Template;
using UnityEngine;
using UnityEngine.Events;

namespace Atomic_spectrum
{
    public class ExperimentManager : MonoBehaviour
    {
        public Checker[] buttons;
        public AudioSource remkroveSound;

        public void MachinesTurnOn()
        {
            int index = 0;

            for (int i = 0; i < buttons.Length; i++)
            {
                if (buttons[i].ButtonClicked)
                {
                    index++;
                }
                // The test sits inside the loop, so it can only pass on the last pass after every
                // flag was counted; with an empty array nothing happens.
                if (index == buttons.Length)
                {
                    remkroveSound.Play();
                    StepsOrderTemplate.instance.SetStepCompleted();
                }
            }
        }
        public void StopSoundEffect()
        {
            remkroveSound.Stop();
        }
    }
}
