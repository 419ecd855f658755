/*
 * Plays a click sound on every mouse press, but only while EnableRestButton has armed it does the
 * press reset the weighed objects' scale, complete the current step and re-enable step switching.
 */
using CalculateWeight;
using Template;
using UnityEngine;

namespace Electrical_conductivity_of_ionic
{
    public class ResetBalanceButton : MonoBehaviour
    {
        [SerializeField]
        ObjectsWeight objectsWeight;

        public bool reset;

        private AudioSource audioSource;

        public bool Reset { get => reset; set => reset = value; }

        private void Awake()
        {
            audioSource = GetComponent<AudioSource>();
        }

        private void OnMouseDown()
        {
            audioSource.Play();
            ResetWieght();
        }

        public void ResetWieght()
        {
            if (Reset)
            {
                objectsWeight.ResetScale();
                StepsOrderTemplate.instance.SetStepCompleted();
                // Disarming here makes further clicks do nothing but play the sound until
                // EnableRestButton is called again.
                Reset = false;
                if (EventsManager.instance)
                {
                    EventsManager.instance.EnableSwitchStepsOrder1();
                }
            }
        }

        public void EnableRestButton()
        {
            Reset = true;
        }
    }
}
