/*
 * Manages a weighing boat on an ObjectsWeight during instruction steps 6 and 7.
 * IncreaseValueToDuble adds a random weight to itemWeight, remembers the total in lastValue and
 * enables canHold. After that, pressing the boat while currentWeight has reached itemWeight drops
 * itemWeight to -0.5 and enables repositioning. Releasing it puts lastValue back, unless the boat
 * is rotating or flagged Empty. UpdateWeight and ChangeWeightAfterEmpty reset the weights from
 * outside.
 */
using UnityEngine;
using CalculateWeight;
using Template;

namespace Prepare_a_saturated_Sugar_Solution
{
    public class WeightBoatManager : MonoBehaviour
    {
        [SerializeField]
        private ObjectsWeight objectsWeight;
        public GameObject beaker;


        #region ---------------------------------------- private variables ----------------------------------------
        RotateToEmpty rotateToEmpty;
        bool empty;
        #endregion

        #region ---------------------------------------- setter getter ----------------------------------------

        public bool Empty { get => empty; set => empty = value; }
         public bool IsFill { get => isFill; set => isFill = value; }
        #endregion

        #region ---------------------------------------- Unity Methods ----------------------------------------

        void Start()
        {
            rotateToEmpty = GetComponent<RotateToEmpty>();
            // Drawn once in Start; Random.Range for floats includes both ends, so every
            // IncreaseValueToDuble call adds the same amount, between 14.6 and 15.5.
            randomNum = Random.Range(14.6f, 15.5f);
        }


        #endregion

        #region ---------------------------------------- Private Methods ----------------------------------------
        bool isFill;
        int counter = 0;
        float lastValue;
        float randomNum;
        bool canHold;
        void OnMouseDown()
        {
            if (objectsWeight.currentWeight >= objectsWeight.itemWeight)
            {
                if (ListInstructionsManager.instance.currentIndex == 6 ||
                    ListInstructionsManager.instance.currentIndex == 7)
                {
                    if (canHold)
                    {
                        // While the boat is held, itemWeight is negative, so the currentWeight >=
                        // itemWeight test passes for any non-negative currentWeight.
                        objectsWeight.itemWeight = -0.5f;
                        GetComponent<RepostionObject>().enabled = true;
                    }
                }
            }
        }

        public void UpdateWeight(float value)
        {
           print("currentWeight "+objectsWeight.currentWeight);
           print("itemWeight "+objectsWeight.itemWeight);

            // Because currentWeight is zeroed first, the OnMouseDown check passes only for a value
            // of zero or less until currentWeight is raised again.
            objectsWeight.currentWeight = 0;
            objectsWeight.itemWeight = value;
        }

        void OnMouseUp()
        {
            if (!rotateToEmpty.IsRotateNow)
            {
                if (ListInstructionsManager.instance.currentIndex == 6 ||
                    ListInstructionsManager.instance.currentIndex == 7)
                {
                    if (!Empty)
                    {
                        if (canHold)
                        {
                            // Example: an itemWeight of 2 plus a randomNum of 15 gave a lastValue
                            // of 17; pressing sets -0.5, and releasing sets 0 and then adds 17,
                            // restoring 17.
                            objectsWeight.itemWeight = 0;
                            objectsWeight.itemWeight += lastValue;
                        }
                    }
                }
            }
        }

        public void IncreaseValueToDuble()
        {
            objectsWeight.itemWeight += randomNum;
            lastValue = objectsWeight.itemWeight;
            canHold = true;
        }

        public void TTTTT()
        {
            objectsWeight.UnBlockObject = true;
        }

        public void ChangeWeightAfterEmpty()
        {
            objectsWeight.itemWeight = 0;
        }
        #endregion

        #region ---------------------------------------- Public Methods ----------------------------------------

        public void RobotMessage1()
        {
            MessageRobot.instance.ShowTextMessageWithSizeEXPType("UseRod", false, 2, MessageSize.Samll, ExpiremntType.Instruction);
        }

        public void EnableCollider()
        {
            if (ListInstructionsManager.instance.currentIndex == 6 ||
                ListInstructionsManager.instance.currentIndex == 7)
            {
                beaker.GetComponent<BoxCollider>().enabled = true;
            }
        }
        #endregion

    }
}
