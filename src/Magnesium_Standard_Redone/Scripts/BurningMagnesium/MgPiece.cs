/*
 * When the named object enters this trigger during the configured step, the magnesium piece stops
 * rotating while dragged, the step is completed and a completion statement is sent.
 */
using Template;
using UnityEngine;

namespace BurningMagnesium
{
    public class MgPiece : MonoBehaviour
    {

        [SerializeField] string objectName;
        [SerializeField] GameObject mgPiece;
        [SerializeField] EventStepType eventStep;

        private void OnTriggerEnter(Collider other)
        {
            // Checked first, so matching entries outside this step do nothing.
            if (StepsOrderManager.instance.CheckTheCurrentStep(eventStep))
            {
                if (other.gameObject.name == objectName)
                {
                    // custome methods
                    mgPiece.GetComponent<RotateWhenDrag>().enabled = false;
                    // custome methods

                    StepsOrderManager.instance.SetStepCompleted();
                    XAPISender.instance.SendLRSEvent("Magnesuim piece added to tong", XAPISender.completedVerb, string.Empty);
                }
            }
        }
    }
}
