/*
 * Tracks a set of wires that are dragged onto fix points. Starting a drag records which wire is
 * moving and shows its outline, and ending the drag hides it. A fix event credits the wire
 * recorded at drag start, marks it done only once, raises count and snaps every fixed wire to its
 * fix point's rotation. firstDone fires while count is 2, and EnableLight only acts once count
 * reaches 4.
 */
using Template;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace ElectricalDischargeExperiments214
{
    /// <summary>
    /// One wire's drag handle, its fix target and its outline; done keeps the same wire from being
    /// counted twice.
    /// </summary>
    [System.Serializable]
    public class WireDragFixOther
    {
        public DragGameObject wireDragObject;
        public FixObject wireFixObject;

        public cakeslice.Outline highlighterFirst;
        public bool done;
    }
  
    public class CabelFIx : MonoBehaviour
    {
        public UnityEvent firstDone;
        public WireDragFixOther[] wireOther;

        /// <summary>
        /// Set by StartDrag and read by FirstDone, so a fix event is credited to whichever wire
        /// began dragging most recently.
        /// </summary>
        private int currentIndex;
        private int count;
        private bool buttonDone;

        void Awake()
        {
            for (int i = 0; i < wireOther.Length; i++)
            {
                wireOther[i].wireDragObject.onStartDrag.AddListener(StartDrag);
                wireOther[i].wireDragObject.onEndDrag.AddListener(EndDrag);
                // Every wire's fix event goes to the same FirstDone, which tells the wires apart
                // only through currentIndex.
                wireOther[i].wireFixObject.objectFixedEvent.AddListener(FirstDone);

            }
        }

        public void EnableLight(GameObject light)
        {
            if(count==4)
            {
                light.SetActive(true);
            }
        }
        void FirstDone()
        {
            if (!wireOther[currentIndex].done)
            {
                wireOther[currentIndex].done = true;
                count++;
                foreach (WireDragFixOther e in wireOther)
                {
                    if (e.wireFixObject.isFixed)
                    {
                        e.wireFixObject.transform.rotation=e.wireFixObject.fixPostion.point.rotation;
                    }
                }
                EndDrag();
            }
            // This check sits outside the done test, so any fix event that arrives while count is
            // 2 fires firstDone again.
            if (count == 2)
            {
                firstDone.Invoke();
            }
        }
        void StartDrag()
        {
            currentIndex = GetIndex();
            Highlighter(currentIndex, true);
        }
        void EndDrag()
        {
            Highlighter(currentIndex, false);
        }
        void Highlighter(int index, bool enabled)
        {
            wireOther[index].highlighterFirst.eraseRenderer = !enabled;
 
        }
        int GetIndex()
        {
            for (int i = 0; i < wireOther.Length; i++)
            {
                if (wireOther[i].wireDragObject.isDraging)
                {
                    return i; // بازگشت ایندکس در صورت یافتن
                }
            }
            return -1; // بازگشت مقدار نادرست در صورت نیافتن
        }

        /// <summary>
        /// buttonDone latches after the first call, so the collider is enabled once and later calls
        /// do nothing.
        /// </summary>
        public void EnableButton(BoxCollider boxCollider)
        {
            if (!buttonDone)
            {
                buttonDone = true;
                boxCollider.enabled = true;
            }
        }
    }
}
