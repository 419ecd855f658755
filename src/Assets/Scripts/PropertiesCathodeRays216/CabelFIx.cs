/*
 * Tracks wire drag-and-fix pairs. When a wire starts dragging, the outline chosen for the current
 * instruction step is shown; it is hidden again on drag end or once the wire is fixed. Fixing
 * marks the dragged entry done and snaps every fixed wire to its fix point's rotation. ResetValue
 * returns the wires from index 2 onward to their starting rotation, unconnected and draggable.
 */
using UnityEngine;
using Template;
using WireTemplate;
using UnityEngine.Events;
using cakeslice;

namespace propertiesCathodeRays216
{
    [System.Serializable]
    public class HighlighterRule
    {
        public Outline highlighterFirst;
        /// <summary>
        /// A value of -1 makes the rule apply at every instruction step.
        /// </summary>
        public int stepIndex;
    }
    [System.Serializable]
    public class WireDragFixOther
    {
        public DragGameObject wireDragObject;
        public FixObject wireFixObject;
        public HighlighterRule[] highlighterRules;
        public bool done = false;
        /// <summary>
        /// Captured in Awake so that ResetValue can restore it.
        /// </summary>
        [HideInInspector]
        public Quaternion initRotate;

    }
    public class CabelFIx : MonoBehaviour
    {
        public WireDragFixOther[] wireOther;
        int currentIndex;
        void Awake()
        {
            foreach (WireDragFixOther item in wireOther)
            {
                item.wireDragObject.onStartDrag.AddListener(() => StartDrag());
                item.wireDragObject.onEndDrag.AddListener(() => EndDrag());
                item.wireFixObject.objectFixedEvent.AddListener(() => FirstDone());
                item.initRotate = item.wireDragObject.transform.rotation;
            }
        }
        void FirstDone()
        {
            // currentIndex comes from the last StartDrag, so the entry marked done is the wire
            // being dragged when any fix event fires.
            if (!wireOther[currentIndex].done)
            {
                wireOther[currentIndex].done = true;

                foreach (WireDragFixOther eac in wireOther)
                {
                    if (eac.wireFixObject.isFixed)
                    {
                        eac.wireFixObject.transform.rotation = eac.wireFixObject.fixPostion.point.rotation;
                    }
                }

                EndDrag();
            }
        }
        void StartDrag()
        {
            // GetIndex returns -1 when no wire reports isDraging.
            currentIndex = GetIndex();
            Highlighter(currentIndex, true);
        }
        void EndDrag()
        {
            Highlighter(currentIndex, false);
        }
        void Highlighter(int index, bool enabled)
        {

            foreach (var item in wireOther[index].highlighterRules)
            {
                // Only the first rule matching the current step, or -1, is applied; enabled true
                // sets eraseRenderer false, which shows the outline.
                if (ListInstructionsManager.instance.currentIndex == item.stepIndex || item.stepIndex == -1)
                {
                    item.highlighterFirst.eraseRenderer = !enabled;
                    return;
                }
            }
        }
        public void ResetValue()
        {

            // Entries 0 and 1 are left as they are.
            for (int i = 2; i < wireOther.Length; i++)
            {
                wireOther[i].wireDragObject.transform.rotation = wireOther[i].initRotate;
                wireOther[i].wireDragObject.GetComponent<ElectricWireInfo>().isConnected = false;
                wireOther[i].wireDragObject.GetComponent<RepostionObject>().enabled = true;
                wireOther[i].wireDragObject.blockDrag = false;
                wireOther[i].wireFixObject.isFixed = false;
                wireOther[i].done = false;
            }


        }

        int GetIndex()
        {
            for (int i = 0; i < wireOther.Length; i++)
            {
                if (wireOther[i].wireDragObject.isDraging)
                {
                    return i;
                }
            }
            return -1;
        }

    }
}
