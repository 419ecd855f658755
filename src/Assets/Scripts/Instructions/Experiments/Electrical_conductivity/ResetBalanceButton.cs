/*
 * Lets a click on the balance button zero the scale only after EnableRestButton has armed it. A
 * click always plays the AudioSource cached in Awake. When armed, ResetWieght resets the scale,
 * completes the current step, disarms itself and enables step switching if an EventsManager
 * exists.
 */
using CalculateWeight;
using DG.Tweening;
using Template;
using UnityEngine;
using UnityEngine.Events;
namespace Electrical_conductivity
{
    public class ResetBalanceButton : MonoBehaviour
    {
        [SerializeField]
        ObjectsWeight objectsWeight;
        public bool reset;
        AudioSource audioSource;
        public bool Reset
        {
            set
            {
                reset = value;
            }
            get
            {
                return reset;
            }
        }

        void Awake()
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
                // Disarming means a second click does nothing until EnableRestButton is called
                // again.
                reset = false;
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
