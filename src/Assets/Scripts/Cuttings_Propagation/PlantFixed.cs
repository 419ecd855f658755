/*
 * Locks a plant in place for a step, either in the beaker or in the pot. Each method first checks
 * that the current instruction matches. It then disables the plant's drag rotation, clamping and
 * collider, and switches on the first status of the target's first highlight rule. Finally it
 * completes the step; the beaker version waits one second before doing so.
 */
using Template;
using System.Collections;
using UnityEngine;

namespace PropagationByCuttings
{
    public class PlantFixed : MonoBehaviour
    {
        public GameObject plant;

        public HighlightObject beaker;

        public HighlightObject pot;

        public Transform plantRotate;

        public int stepIndex;

        /// <summary>
        /// Set after the first successful FixPlantInPot, so later calls are ignored even while the
        /// index still matches.
        /// </summary>
        public bool isNotFix;

     

        public void FixPlantInBeaker()
        {
            if (ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                plant.GetComponent<RotateWhenDrag>().enabled = false;

                plant.GetComponent<ClampDragObjects>().enabled= false;

                plant.GetComponent<Collider>().enabled = false;

                // Only the beaker path sets FixRotateObject.active; TimerEffects clears it again
                // when the plants are released.
                plant.GetComponent<FixRotateObject>().active = true;

                beaker.activeRules[0].objectStatus[0].isActive = true;

                StartCoroutine(GoNext());


            }
        }

        IEnumerator GoNext()
        {
            yield return new WaitForSeconds(1);


            StepsOrderTemplate.instance.SetStepCompleted(stepIndex);
        }

        public void FixPlantInPot(int index)
        {
            if (ListInstructionsManager.instance.currentIndex == index && !isNotFix)
            {
                plant.GetComponent<RotateWhenDrag>().enabled = false;

                plant.GetComponent<ClampDragObjects>().enabled = false;

                plant.GetComponent<Collider>().enabled = false;

                pot.activeRules[0].objectStatus[0].isActive = true;

                StepsOrderTemplate.instance.SetStepCompleted(index);

                isNotFix = true;

            }
        }
    }
}
