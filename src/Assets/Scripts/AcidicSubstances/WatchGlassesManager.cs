/*
 * Singleton that completes the current step once every listed LiquidStep is done and every
 * CompleteAddLiquids is complete; LiquidStep.AddLiquids runs this check.
 */
using UnityEngine;
using Template;
namespace AcidicSubstances
{
    public class WatchGlassesManager : MonoBehaviour
    {
        public static WatchGlassesManager instance;
        public CompleteAddLiquids[] completeAddLiquids;
        public LiquidStep[] liquid;

        public bool goNext;
        private void Start()
        {
            // instance is assigned in Start, so it is still null for any call made before this
            // Start runs.
            instance = this;
        }

        public void AllWatchGlassesDone()
        {
            int isDone=0;
            int isCompleet = 0;
            foreach (LiquidStep item in liquid)
            {
                if (item.isDone)
                {
                    isDone++; print(isDone);
                }
            }
            foreach (CompleteAddLiquids item in completeAddLiquids)
            {
                if (item.isComplete)
                {
                    isCompleet++;
                }
            }
            // Empty arrays count as finished, since a count of 0 equals a Length of 0.
            if (isCompleet == completeAddLiquids.Length && isDone == liquid.Length)
            {
                print("hhhhhhhhhhhhhhhhhhhhh");
                goNext = true;
                GoNext();

            }
        }

        public void GoNext()
        {
            if (goNext)
                StepsOrderTemplate.instance.SetStepCompleted();
        }
    }

}
