/*
 * Completes the current step when every ColorPaperEffect reports isAdded.
 */
using Template;
using UnityEngine;

namespace MeasuringThepH
{
    public class PapersManager : MonoBehaviour
    {
        public ColorPaperEffect[] colorPaper;

        public void CheckPapers()
        {
            int done = 0;
            for (int i = 0; i < colorPaper.Length; i++)
            {
                if (colorPaper[i].isAdded)
                {
                    done++;
                }

                // This test sits inside the loop but can only pass on the last iteration; an empty
                // array never completes the step.
                if(done == colorPaper.Length)
                {
                    StepsOrderTemplate.instance.SetStepCompleted();
                }
            }

        }
    }
}
