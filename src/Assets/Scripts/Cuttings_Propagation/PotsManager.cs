/*
 * Counts flags across the pots to detect when all are watered or all are fixed. Watering completes
 * the current step after a one-second delay; fixing completes step 11 at once.
 */
using Template;
using System.Collections;
using UnityEngine;

namespace PropagationByCuttings
{
    public class PotsManager : MonoBehaviour
    {
        public CompleteDrag[] completeDrags;
        public FixObject[] fixPot;

        public Button3D button3D;


        public void AllPotsHaveWater()
        {
            int giveMe = 0;

            // The total is compared inside the loop, so it can match only on the last element;
            // with an empty array the loop never runs and nothing completes.
            for (int i = 0; i < completeDrags.Length; i++)
            {
                if (completeDrags[i].completeDrag)
                {
                    giveMe++;
                }

                if (giveMe == completeDrags.Length)
                {
                    StartCoroutine(Wait());
                }
            }
        }

        IEnumerator Wait()
        {
            yield return new WaitForSeconds(1);

            StepsOrderTemplate.instance.SetStepCompleted();
        }

        public void AllPotsFixed()
        {
            int giveMe = 0;

            for (int i = 0; i < fixPot.Length; i++)
            {
                if (fixPot[i].isFixed)
                {
                    giveMe++;
                }

                if (giveMe == fixPot.Length)
                {
                    StepsOrderTemplate.instance.SetStepCompleted(11);
                }
            }
        }
    }
}
