/*
 * Places objects at old or new points as the instruction steps advance, and lets one object at a
 * time be pulled back by hand. After each completed step, and unless isReturnBack is set, a rule
 * whose stepindex equals the current instruction index goes to newPos, and one whose stepindex is
 * one higher goes to oldPos. For example, with stepindex 4 the object sits at oldPos during
 * instruction 3 and at newPos during 4. CheckMove reads the isReturnBack field, not the
 * IsReturnBack property.
 */
using Template;
using UnityEngine;

namespace ElectrostaticDischargeTubesElementSpectrums212
{
    [System.Serializable]
    public class MoveRule
    {
        public string name;
        public Transform moveObject;
        public Transform oldPos;
        public Transform newPos;
        public bool isMoved;
        public int stepindex;
    }
    public class MoveToPointWithStep : MonoBehaviour
    {
        public MoveRule[] moveRule;

        public int currentIndex;
        public bool isReturnBack;
        public bool IsReturnBack { get; set; }
        // Start is called before the first frame update
        void Start()
        {
            StepsOrderTemplate.instance.OnStepCompleted.AddListener(CheckMove);
        }

        public void CheckMove()
        {
            if(!isReturnBack)
            foreach (MoveRule e in moveRule)
            {
                if (ListInstructionsManager.instance.currentIndex == e.stepindex)
                {
                    e.moveObject.position = e.newPos.position;
                }
                else if (ListInstructionsManager.instance.currentIndex == e.stepindex-1)
                {
                    e.moveObject.position = e.oldPos.position;
                }
            }
        }
     
        /// <summary>
        /// Returns false without moving anything if any rule is already out, so at most one object
        /// is pulled back at a time.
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
            currentIndex = index;
            moveRule[index].moveObject.position = moveRule[index].oldPos.position;
            moveRule[index].isMoved = true;
            return true;
        }
        /// <summary>
        /// Clears isMoved so that GoToOldPos can move an object again.
        /// </summary>
        public void GoToNewPos(int index)
        {
            moveRule[index].moveObject.position = moveRule[index].newPos.position;
            moveRule[index].isMoved = false;
        }

    }
}
