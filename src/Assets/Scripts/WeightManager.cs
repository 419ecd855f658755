/*
 * Holds the state of the two-sided weight table: which sides hold a weight (tableSide), which
 * weights were placed (weightAmount), and the amount on each side that BoxBlockerManager compares.
 * AddedOnTheTable and WeightAmmountAdded must set their flags before AmountToSave reads them. Once
 * both sides are set, TwoSidesAdded, HookActivating and BoxColliderheck lock the weights, turn off
 * the hooks and enable the box collider. The three position methods move the box and both cables
 * to one shared point index. WeightReposition clears this state when the weights are sent back.
 */
using Template;
using UnityEngine;
using TMPro;

namespace balancedAndUnbalancedForces
{
    public class WeightManager : MonoBehaviour
    {
        // objects using in Task twelve
        public GameObject box;
        public GameObject cable1Start;
        public GameObject cable1End;
        public GameObject cable2start;
        public GameObject cabel2End;
        public GameObject tablet;
        public TMP_InputField input2;
        public TMP_InputField input3;



        // check hook gameobject got a collider or not 
        public GameObject[] hookCollider;
        // weight to heck if its added on the table or not
        public bool[] weight;

        // hook collider false once object added on table
        public GameObject hook1Collider;
        public GameObject hook2Collider;

        // hook1 object
        public string hook1;


        // amount of weight added on both sides
        public int RihghtSideAmmount;
        public int LeftSideAmmount;

        // add both side amount in array
        public bool[] tableSide = new bool[2];
        public bool[] weightAmount = new bool[6];
        /// <summary>
        /// Maps a weight index to its amount: indexes 0 to 3 give 1 to 4. Any index passed to
        /// AmountToSave must therefore be below 4, even though weightAmount has six slots.
        /// </summary>
        public int[] weightAmoountAdded = new int[4] { 1, 2, 3, 4 };

        // counter of table side to block box 
        public int counter;

        public bool addedleftDone;
        public bool addedRightDone;
        public bool IsDone;

        public GameObject[] Weights;
        public GameObject boxCollider;

        public TMP_InputField[] inputField;

        // Start is called before the first frame update
        void Start()
        {
            // Start writes the same four values again, so any values entered in the Inspector for
            // this array are replaced at runtime.
            weightAmoountAdded[0] = 1;
            weightAmoountAdded[1] = 2;
            weightAmoountAdded[2] = 3;
            weightAmoountAdded[3] = 4;
        }

        public void AddedOnTheTable(int index)
        {
            tableSide[index] = true;
        }

        public void WeightAmmountAdded(int index)
        {
            weightAmount[index] = true;
        }

        public void TwoSidesAdded()
        {
            if (tableSide[0] && tableSide[1])
            {
                // Once both sides hold a weight, no weight can be dragged and ObjectHight is
                // turned off, until WeightReposition unlocks them.
                for (int i = 0; i < Weights.Length; i++)
                {
                    Weights[i].GetComponent<DragGameObject>().BlockDrag = true;
                    Weights[i].GetComponent<ObjectHight>().enabled = false;

                }
            }
        }

        public void AmountToSave(int index)
        {
            // tableSide[0] feeds the right amount and tableSide[1] the left amount. A value is
            // stored only if the given index is flagged and at least one weightAmount slot is
            // still false; the loop writes the same value on each pass. Example: side 0 alone with
            // index 2 sets RihghtSideAmmount to 3.
            if (tableSide[0] && !tableSide[1])
            {
                for (int i = 0; i < weightAmount.Length; i++)
                {
                    if (weightAmount[index] && !weightAmount[i])
                    {
                        RihghtSideAmmount = weightAmoountAdded[index];
                        addedRightDone = true;
                    }
                }
            }

            else if (!tableSide[0] && tableSide[1])
            {
                for (int i = 0; i < weightAmount.Length; i++)
                {
                    if (weightAmount[index] && !weightAmount[i])
                    {
                        LeftSideAmmount = weightAmoountAdded[index];
                        addedleftDone = true;
                    }
                }
            }

            // On the second placement, whichever side is still zero receives the new amount.
            // Example: left already 2 and index 3 sets right to 4. If both sides are still zero,
            // nothing is stored.
            if (tableSide[0] && tableSide[1])
            {
                if (LeftSideAmmount != 0)
                {
                    for (int i = 0; i < weightAmount.Length; i++)
                    {
                        RihghtSideAmmount = weightAmoountAdded[index];
                    }
                }
                else if (RihghtSideAmmount != 0)
                {
                    for (int i = 0; i < weightAmount.Length; i++)
                    {
                        LeftSideAmmount = weightAmoountAdded[index];
                    }
                }
            }
        }

        public void BoxColliderheck()
        {
            if (tableSide[0] && tableSide[1])
            {
                boxCollider.GetComponent<BoxCollider>().enabled = true;
            }
        }

        public void LeftWeightPosition()
        {
            // All five objects go to the same point index so the cables stay with the box. Point 1
            // is used for left, 0 for right and 2 for the middle, matching how BoxBlockerManager
            // calls these methods.
            box.GetComponent<MoveToPoint>().MoveTo(1);
            cable1Start.GetComponent<MoveToPoint>().MoveTo(1);
            cable1End.GetComponent<MoveToPoint>().MoveTo(1);
            cabel2End.GetComponent<MoveToPoint>().MoveTo(1);
            cable2start.GetComponent<MoveToPoint>().MoveTo(1);
        }

        public void RightWeightPosition()
        {
            box.GetComponent<MoveToPoint>().MoveTo(0);
            cable1Start.GetComponent<MoveToPoint>().MoveTo(0);
            cable1End.GetComponent<MoveToPoint>().MoveTo(0);
            cabel2End.GetComponent<MoveToPoint>().MoveTo(0);
            cable2start.GetComponent<MoveToPoint>().MoveTo(0);
        }

        public void MidPosition()
        {
            box.GetComponent<MoveToPoint>().MoveTo(2);
            cable1Start.GetComponent<MoveToPoint>().MoveTo(2);
            cable1End.GetComponent<MoveToPoint>().MoveTo(2);
            cabel2End.GetComponent<MoveToPoint>().MoveTo(2);
            cable2start.GetComponent<MoveToPoint>().MoveTo(2);
        }

        public void HookActivating()
        {
            // With only one side filled, neither block runs, so the hooks keep their current
            // collider state.
            if (tableSide[0] && tableSide[1])
            {
                hook1Collider.GetComponent<BoxCollider>().enabled = false;
                hook2Collider.GetComponent<BoxCollider>().enabled = false;
            }

            if (!tableSide[0] && !tableSide[1])
            {
                hook1Collider.GetComponent<BoxCollider>().enabled = true;
                hook2Collider.GetComponent<BoxCollider>().enabled = true;
            }
        }
    }
}
