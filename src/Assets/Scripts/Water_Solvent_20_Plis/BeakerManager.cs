/*
 * Counts pours from the beaker. Each CheckCounter call lowers the FillingSolotion to the next
 * target: 97, 94, 91, 88. The fourth call disables the collider and blocks dragging, which ends
 * pouring, and NextPhase completes the step only at that count.
 */
using UnityEngine;
using UnityEngine.Events;
using Template;

namespace Water_Solvent_20_Plis
{
    public class BeakerManager : MonoBehaviour
    {
        public int counter;
        public int fiillCount = 100, decreaseValue = 3;
        public FillingSolotion fill;
        public BoxCollider colliderOpen;


        private bool isActivated = false;




        public void CheckCounter()
        {
            counter++;

            if (counter == 1)
            {
                fill.Decrease(97);
            }
            if (counter == 2)
            {
                fill.Decrease(94);

            }
            if (counter == 3)
            {
                fill.Decrease(91);

            }
            // The fourth pour locks the beaker by disabling its own BoxCollider and setting
            // blockDrag on DragGameObject.
            if (counter == 4)
            {
                fill.Decrease(88);
                GetComponent<BoxCollider>().enabled = false;
                GetComponent<DragGameObject>().blockDrag = true;
            }

        }



        public void NextPhase()
        {
            // Compares for exactly 4, so the step completes only if no more than four pours were
            // counted.
            if (counter == 4)
            {
                StepsOrderTemplate.instance.SetStepCompleted();
            }

        }

        /// <summary>
        /// The isActivated latch makes only the first call enable colliderOpen; later calls do
        /// nothing even if the collider was switched off elsewhere.
        /// </summary>
        public void OpenColliderForOnce()
        {
            if (!isActivated)
            {
                colliderOpen.enabled = true;
                isActivated = true;
            }
        }


    }
}
