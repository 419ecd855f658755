/*
 * Decides when every watch glass is finished and then completes the current step. instance is
 * assigned in Start, so calls through it must come after that. AllWatchGlassesDone counts
 * LiquidStep entries with isDone and CompleteAddLiquids entries with isComplete. Only when both
 * counts equal their array lengths does it set goNext and complete the step; GoNext does nothing
 * while goNext is false.
 */
using UnityEngine;
using Template;

namespace UseTheUniversalIndicator
{
    public class WatchGlassesManager : MonoBehaviour
    {   
        public static WatchGlassesManager instance;
        public CompleteAddLiquids[] completeAddLiquids;
        public LiquidStep[] liquid;
        public bool goNext;

        // Start is called before the first frame update
        void Start()
        {
            instance = this;
        }

        
        public void AllWatchGlassesDone()
        {
            int completeLiquids = 0;
            int completeStep = 0;
            foreach(LiquidStep l in liquid)
            {
               
                if (l.isDone)
                {
                    completeLiquids++;
                }
            }
            foreach (CompleteAddLiquids c in completeAddLiquids)
            {
                if (c.isComplete)
                {
                    completeStep++;
                }
            }


            if (completeStep == completeAddLiquids.Length && completeLiquids== liquid.Length)
            {
                goNext = true;
                GoNext();

            }

        }

        public void GoNext()
        {
            if (goNext)
            {
                StepsOrderTemplate.instance.SetStepCompleted();
            }
        }
    }
}
