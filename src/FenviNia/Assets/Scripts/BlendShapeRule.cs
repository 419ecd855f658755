/*
 * Sets a liquid blend shape on this mesh from a per-instruction table and marks the parent
 * StepData finished or not; a zero entry also resets the parent RotateBeaker.
 */
using Template;
using UnityEngine;

namespace ReactionOfMetalsWithWater
{
    public class BlendShapeRule : RuleSteps
    {
        private SkinnedMeshRenderer blend;
        private StepData stepData;
        private RotateBeaker rB;
        public float[] fillAmount;

        private void Awake()
        {
            blend = GetComponent<SkinnedMeshRenderer>();
            stepData = GetComponentInParent<StepData>();
            rB = GetComponentInParent<RotateBeaker>();
        }

        public override void Apply()
        {
            // affectRange is inclusive at both ends; outside it the rule changes nothing.
            if (ListInstructionsManager.instance.currentIndex < affectRange.x || ListInstructionsManager.instance.currentIndex > affectRange.y)
            {
                return;
            }
            // fillAmount is indexed by the absolute instruction index, not the offset into
            // affectRange, so it needs at least affectRange.y + 1 entries.
            blend.SetBlendShapeWeight(9, fillAmount[ListInstructionsManager.instance.currentIndex]);

            if (fillAmount[ListInstructionsManager.instance.currentIndex] == 0){
                stepData.finshedPart = false;
                rB.ResetThings();
            }
            else
            {
                stepData.finshedPart = true;
            }
        }
    }
}
