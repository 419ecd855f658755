/*
 * While the current instruction is inside affectRange, snaps this object to that instruction's
 * anchor transform and parents it there. It also resets the linked FixTba3 and its StepData, so
 * that part of the step must be done again.
 */
using Template;
using UnityEngine;

namespace ReactionOfMetalsWithWater
{
    public class MaterialsRule : RuleSteps
    {
        int doneIndex;

        public Transform[] pos;

        public FixTba3 ft;

        public override void Apply()
        {
            if (ListInstructionsManager.instance.currentIndex < affectRange.x || ListInstructionsManager.instance.currentIndex > affectRange.y)
            {
                return;
            }
            transform.position = pos[ListInstructionsManager.instance.currentIndex].position;
            transform.rotation = pos[ListInstructionsManager.instance.currentIndex].rotation;
            transform.SetParent(pos[ListInstructionsManager.instance.currentIndex].transform);
            ft.start = false;
            ft.gameObject.GetComponent<StepData>().finshedPart = false;
        }
    }
}
