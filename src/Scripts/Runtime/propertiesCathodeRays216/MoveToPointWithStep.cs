/*
 * Puts objects at old or new points as the steps advance, and moves one object back on request.
 * After each completed step, and unless isReturnBack is set, a rule whose stepindex equals the
 * current instruction index goes to newPos, and one whose stepindex is one higher goes to oldPos.
 */
using Template;
using UnityEngine;

namespace propertiesCathodeRays216
{
    public class MoveToPointWithStep : MonoBehaviour
    {
        public MoveRule[] moveRule;
        public bool isReturnBack;
        void Start()
        {
            StepsOrderTemplate.instance.OnStepCompleted.AddListener(CheckMove);
        }

        void CheckMove()
        {
            if (!isReturnBack)
            {
                foreach (MoveRule e in moveRule)
                {
                    if (ListInstructionsManager.instance.currentIndex == e.stepindex)
                    {
                        e.moveObject.position = e.newPos.position;
                    }
                    else if (ListInstructionsManager.instance.currentIndex == e.stepindex - 1)
                    {
                        e.moveObject.position = e.oldPos.position;
                    }
                }
            }
        }

        /// <summary>
        /// Refuses, returning false, if any rule is already moved; otherwise it moves the object at
        /// index to oldPos and marks it.
        /// </summary>
        public bool GoToOldPos(int index)
        {
            foreach (MoveRule e in moveRule)
            {
                if (e.isMoved)
                {
                    return false;
                }
            }
            moveRule[index].moveObject.position = moveRule[index].oldPos.position;
            moveRule[index].isMoved = true;
            return true;
        }
        /// <summary>
        /// Clearing isMoved lets GoToOldPos succeed again.
        /// </summary>
        public void GoToNewPos(int index)
        {
            moveRule[index].moveObject.position = moveRule[index].newPos.position;
            moveRule[index].isMoved = false;
        }
    }
}
