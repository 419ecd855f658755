/*
 * Clicking this box flattens it, and just before the one-second shrink ends it moves the
 * WeightManager box toward the heavier side. The instruction index decides which outcome is
 * correct: at 9 the right side must be heavier, at 11 the left side, and at 13 both sides must be
 * equal. On the expected outcome the matching input field gets the difference as its correct
 * number, and the step or the tablet input is opened. Otherwise the box still moves and a robot
 * hint is shown. Each branch disables this collider, so one click decides the round;
 * RetuenWeightAfterBlockingBox in WeightReposition scales the box back up.
 */
using DG.Tweening;
using Template;
using UnityEngine;
using Validate;

namespace balancedAndUnbalancedForces
{
    public class BoxBlockerManager : MonoBehaviour
    {
        public WeightManager weightManager;
        public AudioSource audioSource;
        public AudioClip audioClip;
        void OnMouseDown()
        {
            // The tween scales y to zero over 1 s. The 0.95 s delay applies the result just before
            // the tween ends.
            transform.DOScale(new Vector3(1, 0, 1), 1);
            Invoke("WeightManagerMoving", 0.95f);
        }

        public void WeightManagerMoving()
        {
            // Task if normal ques

            if (ListInstructionsManager.instance.currentIndex == 9)
            {
                // At any index other than 9, 11 or 13, none of the three blocks runs, so the box
                // only shrinks and keeps its collider. Example at index 9: right 4 and left 1
                // moves everything to the right point.
                if (weightManager.RihghtSideAmmount > weightManager.LeftSideAmmount)
                {
                    weightManager.RightWeightPosition();
                    GetComponent<BoxCollider>().enabled = false;
                    audioSource.PlayOneShot(audioClip);

                    if (ListInstructionsManager.instance.currentIndex == 9)
                    {
                        // In this branch right is greater, so the difference is positive. Example:
                        // 4 - 1 gives 3. That value becomes the expected answer of the first input
                        // field before the step is completed.
                        weightManager.inputField[0].GetComponent<ValidateInputField>().correctNumber = weightManager.RihghtSideAmmount - weightManager.LeftSideAmmount;

                        StepsOrderTemplate.instance.SetStepCompleted();
                    }
                }
                else if (weightManager.RihghtSideAmmount < weightManager.LeftSideAmmount)
                {
                    weightManager.LeftWeightPosition();
                    GetComponent<BoxCollider>().enabled = false;
                    audioSource.PlayOneShot(audioClip);
                    MessageRobot.instance.ShowTextMessageWithSizeEXPType("messageRobot", false, 3f, MessageSize.Mid, ExpiremntType.Instruction);
                }
                else if (weightManager.RihghtSideAmmount == weightManager.LeftSideAmmount)
                {
                    // Equal sides move everything to the middle point, and no sound is played
                    // here.
                    weightManager.MidPosition();
                    GetComponent<BoxCollider>().enabled = false;
                    MessageRobot.instance.ShowTextMessageWithSizeEXPType("messageRobot", false, 3f, MessageSize.Mid, ExpiremntType.Instruction);
                }
            }


            // Task if reversed ques

            if (ListInstructionsManager.instance.currentIndex == 11)
            {
                // This is the reversed question. Example: left 3 and right 1 gives the second
                // field a correctNumber of 2. input2 becomes interactable and the tablet clickable
                // so the answer can be typed.
                if (weightManager.RihghtSideAmmount < weightManager.LeftSideAmmount)
                {
                    weightManager.LeftWeightPosition();
                    GetComponent<BoxCollider>().enabled = false;
                    audioSource.PlayOneShot(audioClip);

                    if (ListInstructionsManager.instance.currentIndex == 11)
                    {
                        weightManager.inputField[1].GetComponent<ValidateInputField>().correctNumber = weightManager.LeftSideAmmount - weightManager.RihghtSideAmmount;
                        weightManager.input2.interactable = true;
                        weightManager.tablet.GetComponent<BoxCollider>().enabled = true;


                        MessageRobot.instance.ShowTextMessageWithSizeEXPType("tabletCheck", false, 3f, MessageSize.Mid, ExpiremntType.Instruction);

                    }
                }
                else if (weightManager.RihghtSideAmmount > weightManager.LeftSideAmmount)
                {
                    weightManager.RightWeightPosition();
                    GetComponent<BoxCollider>().enabled = false;
                    audioSource.PlayOneShot(audioClip);
                    MessageRobot.instance.ShowTextMessageWithSizeEXPType("messageRobot", false, 3f, MessageSize.Mid, ExpiremntType.Instruction);
                }
                else if (weightManager.RihghtSideAmmount == weightManager.LeftSideAmmount)
                {
                    weightManager.MidPosition();
                    GetComponent<BoxCollider>().enabled = false;
                    MessageRobot.instance.ShowTextMessageWithSizeEXPType("messageRobot", false, 3f, MessageSize.Mid, ExpiremntType.Instruction);
                }
            }


            // Task for middle position quesation 

            if (ListInstructionsManager.instance.currentIndex == 13)
            {
                // Only equal amounts count here. No difference is stored, since it would be zero;
                // input3 and the tablet collider are opened instead.
                if (weightManager.RihghtSideAmmount == weightManager.LeftSideAmmount)
                {
                    weightManager.MidPosition();
                    GetComponent<BoxCollider>().enabled = false;

                    if (ListInstructionsManager.instance.currentIndex == 13)
                    {
                        weightManager.input3.interactable = true;
                        weightManager.tablet.GetComponent<BoxCollider>().enabled = true;

                        MessageRobot.instance.ShowTextMessageWithSizeEXPType("tabletCheck", false, 3f, MessageSize.Samll, ExpiremntType.Instruction);

                    }
                }
                else if (weightManager.RihghtSideAmmount > weightManager.LeftSideAmmount)
                {
                    weightManager.RightWeightPosition();
                    GetComponent<BoxCollider>().enabled = false;
                    audioSource.PlayOneShot(audioClip);
                    MessageRobot.instance.ShowTextMessageWithSizeEXPType("messageRobot", false, 3f, MessageSize.Mid, ExpiremntType.Instruction);
                }
                else if (weightManager.RihghtSideAmmount < weightManager.LeftSideAmmount)
                {
                    weightManager.LeftWeightPosition();
                    GetComponent<BoxCollider>().enabled = false;
                    audioSource.PlayOneShot(audioClip);
                    MessageRobot.instance.ShowTextMessageWithSizeEXPType("messageRobot", false, 3f, MessageSize.Mid, ExpiremntType.Instruction);
                }
            }
        }
    }
}
