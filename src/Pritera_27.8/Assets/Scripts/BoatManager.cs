/*
 * Controls the boat across several instructions. ChangeClampValue fixes y at 0.8, limits x to
 * between -1.41 and -1.09, allows drag along x only and releases the first fix slot. Entering the
 * collider named trigger or trigger_2 swaps which of trigger1 and trigger2 is active, adjusts the
 * filling, and counts passes up to five. A fifth pass on instruction 4 sets a new reset position,
 * completes the instruction and hides both triggers. GoNextPhase completes the step on instruction
 * 3, and CheckIfRotated moves the boat to point 1 only once.
 */
using Template;
using UnityEngine;

namespace the_effect_of_force_on_bodies
{
    public class BoatManager : MonoBehaviour
    {
        private ClampDragObjects clampDragObjects;
        private DragGameObject dragGameObject;
        private FixObjectV1 fixObjectV1;
        private RepostionObject repostionObject;

       
        public GameObject trigger1;
        public GameObject trigger2;
        public string trigger;
        public string trigger_2;
        public Transform newPosition;
        public int counter;
        public FillingSolotion fillingSolotion;

        private bool isMoved;

        // Start is called before the first frame update
        void Start()
        {
            clampDragObjects = GetComponent<ClampDragObjects>();
            dragGameObject = GetComponent<DragGameObject>();
            fixObjectV1 = GetComponent<FixObjectV1>();
            repostionObject = GetComponent<RepostionObject>();
        }

        public void ChangeClampValue()
        {
            clampDragObjects.clampValues.maxY = 0.8f;
            clampDragObjects.clampValues.minY = 0.8f;
            clampDragObjects.clampValues.minX = -1.41f;
            clampDragObjects.clampValues.maxX = -1.09f;
            dragGameObject.blockDrag = false;
            // The first entry of fixObjectData must exist, and Start must have cached the
            // components before this runs.
            fixObjectV1.fixObjectData[0].isFixed = false;
            dragGameObject.moveType = MoveType.MoveX;
        }

        void OnTriggerEnter(Collider other)
        {
            if (other.name.Equals(trigger))
            {
                // Hitting the first trigger activates the second one and the reverse, so passes
                // alternate between the two and the counter rises 1, 2, 3, 4, 5.
                trigger1.SetActive(false);
                trigger2.SetActive(true);
                fillingSolotion.Decrease(0);
                // The counter stops at 5, so the check below keeps matching on every later entry
                // while the instruction is still 4.
                if (counter < 5)
                {
                    counter++;
                }
            }

            if (other.name.Equals(trigger_2))
            {
                trigger2.SetActive(false);
                trigger1.SetActive(true);
                fillingSolotion.Increase(40);
                if (counter < 5)
                {
                    counter++;
                }
            }


            // If the fifth pass happens on another instruction, completion waits for the next
            // trigger entry made on instruction 4.
            if (counter == 5 && ListInstructionsManager.instance.currentIndex == 4)
            {
                repostionObject.SetInitPostion(newPosition);
                ListInstructionsManager.instance.SetComplete();
                MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext",
                    false, 2);
                fillingSolotion.Decrease(0);
                trigger1.SetActive(false);
                trigger2.SetActive(false);
            }
        }

        public void GoNextPhase()
        {
            if (ListInstructionsManager.instance.currentIndex == 3)
            {
                StepsOrderTemplate.instance.SetStepCompleted();
            }
        }


        public void CheckIfRotated()
        {
            // isMoved is never cleared here, so the move to point 1 happens on the first call
            // only.
            if (isMoved == false)
            {
                GetComponent<MoveToPoint>().MoveTo(1);
                isMoved = true;
            }
          
        }
    }
}
