/*
 * Clears finshedPart on every listed StepData each time the rule is applied, whatever the current
 * instruction index.
 */
using UnityEngine;

namespace ReactionOfMetalsWithWater
{
    public class FireRule : RuleSteps
    {
        [SerializeField]
        private StepData[] stepDatas;

        public override void Apply()
        {
            foreach (StepData stepData in stepDatas)
                stepData.finshedPart = false;

        }
    }
}
