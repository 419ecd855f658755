using DG.Tweening;
using Template;
using UnityEngine;

namespace balancedAndUnbalancedForces
{
    public class WeightReposition : MonoBehaviour
    {
        // drag game object instance
        private DragGameObject dragGameObject;
        // reposition game object instance
        private RepostionObject repostionObject;
        // hook collider one and two
        public GameObject[] hookCollider;
        // all weights to reposition
        public GameObject[] allWeights;
        // weight manager instance
        public WeightManager weightManager;
        // weight first parent and make an transitional effect
        public Transform firstParent;
        // to the box collider to use in  other script
        public BoxBlockerManager blockerManager;

        void Start()
        {
            dragGameObject = GetComponent<DragGameObject>();
            repostionObject = GetComponent<RepostionObject>();
        }

        /// <summary>
        /// When mouse clicked, then mouse reposition all weights to box and reposition them
        /// </summary>
        void OnMouseDown()
        {

            // Acts only when both sides are filled; it resets every weight and all amounts so a
            // new pair can be placed.
            if (weightManager.tableSide[0] && weightManager.tableSide[1])
            {
                for (int i = 0; i < weightManager.Weights.Length; i++)
                {
                    // allWeights must be at least as long as weightManager.Weights; null or
                    // destroyed entries are skipped.
                    if (allWeights[i])
                    {
                        hookCollider[0].GetComponent<BoxCollider>().enabled = true;
                        hookCollider[1].GetComponent<BoxCollider>().enabled = true;

                        allWeights[i].GetComponent<FixObjectV1>().fixObjectData[0].isFixed = false;
                        allWeights[i].GetComponent<FixObjectV1>().fixObjectData[1].isFixed = false;

                        allWeights[i].GetComponent<DragGameObject>().BlockDrag = false;
                        allWeights[i].GetComponent<RepostionObject>().activeRepostion = true;
                    }
                }
                // The box goes back level, and the blocker grows back 1.7 s later.
                weightManager.MidPosition();
                Invoke("RetuenWeightAfterBlockingBox", 1.7f);
                weightManager.addedleftDone = false;
                weightManager.addedRightDone = false;
                weightManager.tableSide[0] = false;
                weightManager.tableSide[1] = false;
                // Clears all six flags so AmountToSave treats the next weights as new.
                weightManager.weightAmount[0] = false;
                weightManager.weightAmount[1] = false;
                weightManager.weightAmount[2] = false;
                weightManager.weightAmount[3] = false;
                weightManager.weightAmount[4] = false;
                weightManager.weightAmount[5] = false;
                // AmountToSave relies on zero to find the empty side, so both amounts go back to
                // 0.
                weightManager.RihghtSideAmmount = 0;
                weightManager.LeftSideAmmount = 0;
            }
        }

        /// <summary>
        /// Show especial message on the last step.
        /// </summary>
        public void RobotMessageQuiz()
        {
            // Hint is shown only on instructions 10, 11 and 13.
            if (ListInstructionsManager.instance.currentIndex == 10 || ListInstructionsManager.instance.currentIndex == 11 || ListInstructionsManager.instance.currentIndex == 13)
            {
                MessageRobot.instance.ShowTextMessageWithSizeEXPType("QuizHint", false, 5f, MessageSize.Mid, ExpiremntType.Instruction);
            }
        }

        /// <summary>
        /// Retuen box collider component 
        /// </summary>
        public void RetuenWeightAfterBlockingBox()
        {
            blockerManager.transform.DOScale(new Vector3(1, 1, 1), 1);
        }

        /// <summary>
        /// Check if hooks are activated or not 
        /// </summary>
        public void HookCheck()
        {
            if (weightManager.tableSide[0] && weightManager.tableSide[1])
            {
                hookCollider[0].GetComponent<BoxCollider>().enabled = false;
                hookCollider[1].GetComponent<BoxCollider>().enabled = false;
            }
        }
    }
}
