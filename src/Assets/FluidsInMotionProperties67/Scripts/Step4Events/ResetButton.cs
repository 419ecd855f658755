/*
 * Plays a click sound and resets the scale, but only after EnableRestButton has armed it. A reset
 * completes step 3 through StepsOrderTemplate, disarms the button and re-enables step switching.
 */
using UnityEngine;

namespace ChemicalEquation
{
    // in this script we hendle the reset button 
    public class ResetButton : MonoBehaviour
    {
        public bool reset;
       
        public bool Reset { get => reset; set => reset = value; }

        [SerializeField]
        CalculateWeight.ObjectsWeight objectsWeight;
        AudioSource audioSource;

        private void Awake()
        {
            audioSource = GetComponent<AudioSource>();
        }
        private void OnMouseDown() {
            audioSource.Play();
            ResetWieght();
        }

        public void ResetWieght()
        {
            if (Reset) {
                objectsWeight.ResetScale();
                Template.StepsOrderTemplate.instance.SetStepCompleted(3);
                // Clearing the flag means later clicks only play the sound until the button is
                // armed again.
                reset = false;
                if (Template.EventsManager.instance) {
                    Template.EventsManager.instance.EnableSwitchStepsOrder1();
                }
            }
        }
        public void EnableRestButton()
        {
            Reset = true;
        }
    }
}
