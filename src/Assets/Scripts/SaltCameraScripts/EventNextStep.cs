/*
 * Completes the current step when a tool accepted by RotateToEmpty.IsAccesesTool enters the
 * trigger, and then sends an xAPI event.
 */
using UnityEngine;
using Template;
namespace Salt
{
    public class EventNextStep : MonoBehaviour
    {
        RotateToEmpty rotateToEmpty;

        void Awake()
        {
            rotateToEmpty = GetComponent<RotateToEmpty>();
        }


        private void OnTriggerEnter(Collider other)
        {
            if (rotateToEmpty.IsAccesesTool(other.gameObject))
            {
                GoNextSetp();
                // The step is completed even when no XAPISender exists; only the event is skipped.
                if (XAPISender.instance)
                {
                    XAPISender.instance.SendLRSEvent("Put the sodium hydrogen carbonate into the beaker", "http://lab-vendor.example/xAPI/verb/pressed", string.Empty);
                }
            }
        }

        public void GoNextSetp()
        {
            StepsOrderManager.instance.SetStepCompleted();
        }
    }
}
