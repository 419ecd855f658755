/*
 * Clicking this object plays a sound, disables its own collider, and tares the scale only when
 * Reset has been armed by EnableRestButton. A successful tare completes step 4, disarms the flag
 * and switches the step order if an EventsManager exists.
 */
using Template;
using UnityEngine;

namespace The_relationship_of_the_cooling {
    public class ResetBalanceButton : MonoBehaviour
    {
        [SerializeField]
        private CalculateWeight.ObjectsWeight objectsWeight ;
        public bool reset;
        public bool Reset { get => reset; set => reset = value; }
        AudioSource audioSource;
        BoxCollider boxCollider;

        void Awake()
        {
            audioSource = GetComponent<AudioSource>();
            boxCollider = GetComponent<BoxCollider>();
        }
        void OnMouseDown()
        {
            audioSource.Play();
            // The collider goes off whether or not Reset is armed, so after any click the object
            // no longer receives mouse clicks.
            boxCollider.enabled = false;
            ResetWieght();
        }
        public void ResetWieght()
        {
            if (Reset)
            {
                objectsWeight.ResetScale();
                StepsOrderTemplate.instance.SetStepCompleted(4);
                reset = false;
                if (EventsManager.instance)
                    EventsManager.instance.EnableSwitchStepsOrder1();
            }
        }

        public void EnableRestButton()
        {
            Reset = true;
        }
    }
}
