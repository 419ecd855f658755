/*
 * Checks experiment-wide completion conditions: every cable fixed, and the candle and burner both
 * turned off, each completing its step.
 */
using Template;
using UnityEngine;

namespace Thermal_conductivity
{
    public class ExperimentManager : MonoBehaviour
    {
        public FixObjectV1[] fixObjectVs;
        public TurnOffEvent[] turnsOff;

        bool isDone;
        public void CableFixed()
        {
            int i = 0;
            // Counts fixed cables by checking only each object's first fix entry. With zero
            // objects the loop never runs and nothing completes.
            for (int j = 0; j < fixObjectVs.Length; j++)
            {
                if (fixObjectVs[j].fixObjectData[0].isFixed)
                {
                    i++;
                }
                // Checked inside the loop, so it can only succeed on the last iteration; isDone
                // makes the step complete once.
                if (i == fixObjectVs.Length && !isDone)
                {
                    StepsOrderTemplate.instance.SetStepCompleted();
                    isDone = true;

                }
            }
        }
        public void AllTurnOff()
        {
            // Only step index 10 counts, and it needs candleOff from the first TurnOffEvent and
            // bunsenOff from the second.
            if (ListInstructionsManager.instance.currentIndex == 10 && turnsOff[0].candleOff && turnsOff[1].bunsenOff)
            {
                StepsOrderTemplate.instance.SetStepCompleted();
            }
        }
    }
}
