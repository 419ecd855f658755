/*
 * Step rules set each object's state for the current instruction index, but only while that index
 * lies inside affectRange, an inclusive range compared against its x and y floats. Values come
 * from arrays indexed directly by the current index, so those arrays need an entry for every index
 * up to affectRange.y. FireRule is the only rule without the range check.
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
            // Both lookups search this object first, then its parents.
            rB = GetComponentInParent<RotateBeaker>();
        }

        public override void Apply()
        {
            if (ListInstructionsManager.instance.currentIndex < affectRange.x || ListInstructionsManager.instance.currentIndex > affectRange.y)
            {
                return;
            }
            blend.SetBlendShapeWeight(9, fillAmount[ListInstructionsManager.instance.currentIndex]);

            // A weight of 0 marks the part unfinished and stops and rewinds RotateBeaker's growth,
            // so its Update does not raise the weight again. Any other weight marks the part
            // finished.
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

    public class FireRule : RuleSteps
    {
        [SerializeField]
        private StepData[] stepDatas;

        /// <summary>
        /// Clears every listed StepData on each call, whatever the current index.
        /// </summary>
        public override void Apply()
        {
            foreach (StepData stepData in stepDatas)
                stepData.finshedPart = false;

        }
    }

    public class LiquidRule : RuleSteps
    {
        [SerializeField]
        private float[] fillAmount;

        Liquid.LiquidContainer lq;

        private void Awake()
        {
            lq = GetComponent<Liquid.LiquidContainer>();
        }

        public override void Apply()
        {
            if (ListInstructionsManager.instance.currentIndex < affectRange.x || ListInstructionsManager.instance.currentIndex > affectRange.y)
            {
                return;
            }
            // For example, affectRange (2,4) with fillAmount {0,0,0.3,0.3,0} sets 0.3 at index 2
            // or 3 and 0 at index 4.
            lq.fillAmountPercent = fillAmount[ListInstructionsManager.instance.currentIndex];
        }
    }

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
            // Position and rotation are set before SetParent, which keeps the world pose by
            // default, so the object lands exactly on the target and then moves with it.
            transform.position = pos[ListInstructionsManager.instance.currentIndex].position;
            transform.rotation = pos[ListInstructionsManager.instance.currentIndex].rotation;
            transform.SetParent(pos[ListInstructionsManager.instance.currentIndex].transform);
            ft.start = false;
            ft.gameObject.GetComponent<StepData>().finshedPart = false;
        }
    }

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

            // The grandparent name is read before this step reparents the object, so it reflects
            // where the object sat before the rule ran. Because & does not short-circuit, the name
            // is read on every in-range call, so a parent and grandparent must exist then.
            if (ListInstructionsManager.instance.currentIndex < 6 & transform.parent.parent.name.Equals("Tba3Collider"))
            {
                GetComponent<ColorChange>().ResetC();
                // Below index 6 the colour comes straight from c, so c needs an entry for each
                // such index in range.
                GetComponent<MeshRenderer>().material.color = c[ListInstructionsManager.instance.currentIndex];
            }

            if (ListInstructionsManager.instance.currentIndex == 6 & transform.parent.parent.name.Equals("Tba3Collider"))
            {
                GetComponent<ColorChange>().change = true;
            }
         
            transform.position = pos[ListInstructionsManager.instance.currentIndex].position;
            transform.rotation = pos[ListInstructionsManager.instance.currentIndex].rotation;
            transform.SetParent(pos[ListInstructionsManager.instance.currentIndex].transform);
            // From doneIndex onward the object stays where it is and cannot be dragged; before
            // that index, RePos and dragging are switched back on.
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

    /// <summary>
    /// Base rule that holds the inclusive index range. Its Apply only performs the range check, so
    /// each subclass repeats the check itself.
    /// </summary>
    public class RuleSteps : MonoBehaviour
    {
        public Vector2 affectRange;

        public virtual void Apply()
        {
            if (ListInstructionsManager.instance.currentIndex < affectRange.x || ListInstructionsManager.instance.currentIndex > affectRange.y)
            {
                return;
            }
        }
    }
}
