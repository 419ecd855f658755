/*
 * Seats the plate under the ribbon. When the named object enters this trigger in its step, the
 * plate's drag rotation and clamping are switched off, this object's rotation is zeroed and the
 * step completes.
 */
using UnityEngine;
using Template;

namespace BurningMagnesium
{
    public class Plate : MonoBehaviour
    {
        [SerializeField] EventStepType stepType;
        [SerializeField] GameObject plate;
        [SerializeField] string objectName;

        void OnTriggerEnter(Collider other)
        {
            if (StepsOrderManager.instance.CheckTheCurrentStep(stepType))
            {
                if (other.gameObject.name == objectName)
                {

                    // custome method
                    plate.GetComponent<RotateWhenDrag>().enabled = false;
                    plate.GetComponent<ClampDragObjects>().enabled = false;
                    // Resets this component's own transform, which need not be the plate object.
                    transform.eulerAngles = Vector3.zero;
                    // custome methods

                    StepsOrderManager.instance.SetStepCompleted();
                    XAPISender.instance.SendLRSEvent("Set plate under the magnesium ribbon", XAPISender.completedVerb, string.Empty);
                }
            }
        }
    }
}
