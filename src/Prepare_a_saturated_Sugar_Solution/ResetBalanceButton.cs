/*
 * Resets a balance's weight reading when clicked, but only after EnableRestButton has armed it. A
 * successful reset marks step 4 complete, disarms the button and enables step switching when an
 * EventsManager exists.
 */
using UnityEngine;
using Template;
namespace Prepare_a_saturated_Sugar_Solution
{
    public class ResetBalanceButton : MonoBehaviour
    {
        [SerializeField]
        CalculateWeight.ObjectsWeight objectsWeight;
        public bool reset;
        public bool Reset { get => reset; set => reset = value; }

        AudioSource audioSource;
        BoxCollider boxCollider;
        private void Awake()
        {
            audioSource = GetComponent<AudioSource>();
            boxCollider = GetComponent<BoxCollider>();
        }
        private void OnMouseDown()
        {
            audioSource.Play();
            // The collider is turned off on every click, armed or not, and nothing in this class
            // turns it back on.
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
