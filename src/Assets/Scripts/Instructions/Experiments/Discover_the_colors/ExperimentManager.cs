/*
 * Marks a step done once all clips of a set are attached: the regular clips complete step 3 and
 * the blue clips complete step 10.
 */
using Template;
using UnityEngine;
namespace Discover_the_colors
{
    public class ExperimentManager : MonoBehaviour
    {
        public Checker[] clipsFix;
        public Checker[] blueClipsFix;

        public void AllClipsFixed()
        {

            int Counter = 0;
            // The length check inside the loop can pass only on the final pass, with every clip
            // fixed. An empty array completes nothing.
            for (int i = 0; i < clipsFix.Length; i++)
            {
                if (clipsFix[i].ClipsFixed)
                {
                    Counter++;
                }
                if (Counter == clipsFix.Length)
                {
                    StepsOrderTemplate.instance.SetStepCompleted(3);

                }
            }
        }

        public void AllBlueClipsFixed()
        {

            int Counter = 0;
            for (int i = 0; i < blueClipsFix.Length; i++)
            {
                if (blueClipsFix[i].ClipsFixed)
                {
                    Counter++;
                }
                if (Counter == blueClipsFix.Length)
                {
                    StepsOrderTemplate.instance.SetStepCompleted(10);

                }
            }
        }



    }
}
