/*
 * Restores this draggable object for the current instruction. Under a grandparent named
 * Tba3Collider, it recolours the object or starts its colour change. It then moves and parents the
 * object to that instruction's anchor, locks or frees dragging around doneIndex, and resets every
 * linked FixTba3 with its StepData.
 */
using Template;
using UnityEngine;

namespace ReactionOfMetalsWithWater
{
    public class Tab3Rule : RuleSteps
    {
        public int doneIndex;
        public Transform[] pos;

        public FixTba3[] ft;

        public Color[] c;

        private Drag drag;
        private RePos rePos;

        private void Awake()
        {
            drag = GetComponent<Drag>();
            rePos = GetComponent<RePos>();
        }
        public override void Apply()
        {
            if (ListInstructionsManager.instance.currentIndex < affectRange.x || ListInstructionsManager.instance.currentIndex > affectRange.y)
            {
                return;
            }

            // The single & evaluates both sides, so transform.parent.parent must exist whenever
            // this line runs, even at index 6 or above.
            if (ListInstructionsManager.instance.currentIndex < 6 & transform.parent.parent.name.Equals("Tba3Collider"))
            {
                GetComponent<ColorChange>().ResetC();
                GetComponent<MeshRenderer>().material.color = c[ListInstructionsManager.instance.currentIndex];
            }

            if (ListInstructionsManager.instance.currentIndex == 6 & transform.parent.parent.name.Equals("Tba3Collider"))
            {
                GetComponent<ColorChange>().change = true;
            }
         
            transform.position = pos[ListInstructionsManager.instance.currentIndex].position;
            transform.rotation = pos[ListInstructionsManager.instance.currentIndex].rotation;
            transform.SetParent(pos[ListInstructionsManager.instance.currentIndex].transform);
            // From doneIndex onward the object stays locked in place; with doneIndex 4, index 5
            // blocks drag and disables RePos, while index 3 allows both.
            if (ListInstructionsManager.instance.currentIndex >= doneIndex)
            {
                rePos.enabled = false;
                drag.blockDrag = true;
            }
            else
            {
                rePos.enabled = true;
                drag.blockDrag = false;
            }


            foreach (FixTba3 fixTba3 in ft)
            {
                fixTba3.start = false;
                fixTba3.gameObject.GetComponent<StepData>().finshedPart = false;
            }
        }
    }
}
