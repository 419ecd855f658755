using Template;
using UnityEngine;

namespace Validate
{
    /// <summary>
    /// 	Class <c>AppleScaleManager</c>
    /// 	
    /// 	This class manage the hands interation when the weight add on the board.
    /// </summary>
    public class AppleScaleManager : MonoBehaviour
    {
        // counter to counter the apple added 
        public int appleCounter;
        // get apple gameobject in the special place
        public GameObject[] apples;
        // two hands for scale balance
        public GameObject[] TwoHands;
        // to adding the amount of kg added on the board
        public int sumWeight;
        // array to adding the weight that added on the board 
        public bool[] weightArray = new bool[4];
        // weight that is added on both sides of the balance
        public GameObject[] weightObject;
        // to control if the student click on the colored gameobject will make a sound
        public AudioSource audioSource;
        public AudioClip audioClip;

        /// <summary>
        /// Making array to the added weights
        /// </summary>
        /// <param name="index">Get each weight object describer</param>
        public void WeightAddedOrNot(int index)
        {
            // Index must be 0 to 3 to fit the four flags; setting the same flag twice before
            // CountingWeight runs still counts once.
            weightArray[index] = true;
        }

        /// <summary>
        /// make an slide animation after each apple is added
        /// </summary>
        public void AppleWeight()
        {
            // The counter only grows, so each apple moves both hands one point further: apples 1
            // to 4 use MoveTo points 0 to 3.
            appleCounter++;
            if (appleCounter == 1)
            {
                TwoHands[0].GetComponent<MoveToPoint>().MoveTo(0);
                TwoHands[1].GetComponent<MoveToPoint>().MoveTo(0);

            }
            if (appleCounter == 2)
            {
                TwoHands[0].GetComponent<MoveToPoint>().MoveTo(1);
                TwoHands[1].GetComponent<MoveToPoint>().MoveTo(1);


            }
            if (appleCounter == 3)
            {
                TwoHands[0].GetComponent<MoveToPoint>().MoveTo(2);
                TwoHands[1].GetComponent<MoveToPoint>().MoveTo(2);


            }
            if (appleCounter == 4)
            {
                TwoHands[0].GetComponent<MoveToPoint>().MoveTo(3);
                TwoHands[1].GetComponent<MoveToPoint>().MoveTo(3);

                // Only the fourth apple completes the step; a fifth or later call moves nothing
                // and does not complete it again.
                StepsOrderTemplate.instance.SetStepCompleted();
            }
        }


        /// <summary>
        /// Counting the array length through if statements
        /// </summary>
        public void CountingWeight()
        {
            // to handle the weight overflow
            for (int i = 0; i < weightArray.Length; i++)
            {
                // Flags 0 to 3 add 1 to 4 kg. Each flag is cleared once counted, so the later
                // passes of the loop add nothing. Example: flags 1 and 3 set gives 2 + 4 = 6.
                if (weightArray[0])
                {
                    sumWeight += 1;
                    weightArray[0] = false;       // To be able to add the next weight, the current state should be false
                }
                if (weightArray[1])
                {
                    sumWeight += 2;
                    weightArray[1] = false;       // To be able to add the next weight, the current state should be false
                }

                if (weightArray[2])
                {
                    sumWeight += 3;
                    weightArray[2] = false;       // To be able to add the next weight, the current state should be false
                }

                if (weightArray[3])
                {
                    sumWeight += 4;
                    weightArray[3] = false;       // To be able to add the next weight, the current state should be false
                }


            }
        }
        /// <summary>
        /// Moving the scale after sum weight calculator
        /// </summary>
        public void MoveAfterCounting()
        {
            // To handle the wright overflow 
            if (sumWeight == 1)
            {

                // Each total from 1 to 10 has its own hand point, and they are not in order: 3
                // uses point 13, 4 to 10 use points 6 to 12. A total of 0 or above 10 leaves the
                // hands where they are.
                TwoHands[0].GetComponent<MoveToPoint>().MoveTo(4);
                TwoHands[1].GetComponent<MoveToPoint>().MoveTo(4);

            }
            if (sumWeight == 2)
            {
                TwoHands[0].GetComponent<MoveToPoint>().MoveTo(5);
                TwoHands[1].GetComponent<MoveToPoint>().MoveTo(5);


            }
            if (sumWeight == 3)
            {
                TwoHands[0].GetComponent<MoveToPoint>().MoveTo(13);
                TwoHands[1].GetComponent<MoveToPoint>().MoveTo(13);

            }
            if (sumWeight == 4)
            {
                TwoHands[0].GetComponent<MoveToPoint>().MoveTo(6);
                TwoHands[1].GetComponent<MoveToPoint>().MoveTo(6);


            }
            if (sumWeight == 5)
            {
                TwoHands[0].GetComponent<MoveToPoint>().MoveTo(7);
                TwoHands[1].GetComponent<MoveToPoint>().MoveTo(7);

            }
            if (sumWeight == 6)
            {
                TwoHands[0].GetComponent<MoveToPoint>().MoveTo(8);
                TwoHands[1].GetComponent<MoveToPoint>().MoveTo(8);

            }
            if (sumWeight == 7)
            {
                TwoHands[0].GetComponent<MoveToPoint>().MoveTo(9);
                TwoHands[1].GetComponent<MoveToPoint>().MoveTo(9);

            }
            if (sumWeight == 8)
            {
                TwoHands[0].GetComponent<MoveToPoint>().MoveTo(10);
                TwoHands[1].GetComponent<MoveToPoint>().MoveTo(10);

            }
            if (sumWeight == 9)
            {
                TwoHands[0].GetComponent<MoveToPoint>().MoveTo(11);
                TwoHands[1].GetComponent<MoveToPoint>().MoveTo(11);

            }
            if (sumWeight == 10)
            {
                TwoHands[0].GetComponent<MoveToPoint>().MoveTo(12);
                TwoHands[1].GetComponent<MoveToPoint>().MoveTo(12);

            }



        }

        /// <summary>
        /// Set step will complete the last step and return weight gameobject
        /// </summary>
        public void GoNextStep()
        {
            if (sumWeight == 8)
            {
                // Only a total of exactly 8 completes the step. After that every weight's collider
                // and ReturnWeight are turned off, so the total can no longer be reset by clicking
                // a weight.
                StepsOrderTemplate.instance.SetStepCompleted();
                audioSource.PlayOneShot(audioClip);
                for (int i = 0; i < weightObject.Length; i++)
                {

                    weightObject[i].GetComponent<BoxCollider>().enabled = false;
                    weightObject[i].GetComponent<ReturnWeight>().enabled = false;
                }
            }
        }

        /// <summary>
        /// when mouse hovering on the weights, they can use hints and if statemenst to handle the weight filling
        /// </summary>
        public void RobotMessageForWeight()
        {
            MessageRobot.instance.ShowTextMessageWithSizeEXPType("RobotMessageForWeight", false, 5f, MessageSize.Mid, ExpiremntType.Instruction);
        }

    }
}
