/*
 * Zeroes a balance when clicked, but only after EnableRestButton has armed it. Every click plays
 * the sound. An armed click also resets the weight scale, completes step 4, disarms the button and
 * re-enables step switching when an EventsManager exists.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using Template;

namespace Halite_formation_mechanism
{
    public class ResetBalanceButton : MonoBehaviour
    {
        [SerializeField] private CalculateWeight.ObjectsWeight objectsWeight;
        public bool reset;
        public bool Reset { get {return reset;} set{ reset=value;} }

        AudioSource audioSource; 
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
            // An unarmed click plays the sound but changes nothing else.
            if (reset)
            {
                objectsWeight.ResetScale();
                StepsOrderTemplate.instance.SetStepCompleted(4);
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
