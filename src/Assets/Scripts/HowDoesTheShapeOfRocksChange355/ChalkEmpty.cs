/*
 * Reveals chalk pieces one at a time, per rule tied to an instruction step, as objects get placed.
 * Awake hooks EnableChalks to the fix events of the first two fixObjectData entries of every
 * FixObjectV1. When a rule's last chalk shows, its cap becomes draggable, all fix objects are
 * blocked from dragging and its done event fires.
 */
using UnityEngine;
using UnityEngine.Events;
using Template;
namespace HowDoesTheShapeOfRocksChange355
{
    [System.Serializable]
    public class RuleChalk
    {
        public GameObject[] chalks;
        public DragGameObject capDrag;
        public int currentindex;
        public int stepIndex;
        public UnityEvent done;
    }
    public class ChalkEmpty : MonoBehaviour
    {
        public FixObjectV1[] fixObjectV1s;
        public RuleChalk[] rules;
        void Awake()
        {
            foreach (var item in fixObjectV1s)
            {
                // Each FixObjectV1 needs at least two fixObjectData entries.
                item.fixObjectData[0].fixEvent.AddListener(EnableChalks);
                item.fixObjectData[1].fixEvent.AddListener(EnableChalks);
            }
        }


        void EnableChalks()
        {
            foreach (var item in rules)
            {
                // Only rules whose stepIndex equals the current instruction index advance, and a
                // finished rule is skipped by the length check.
                if (ListInstructionsManager.instance.currentIndex == item.stepIndex && item.currentindex < item.chalks.Length)
                {
                    item.chalks[item.currentindex].SetActive(true);
                    item.currentindex++;
                    // Example: with three chalks, the third matching event makes currentindex 3,
                    // which triggers completion.
                    if (item.currentindex == item.chalks.Length)
                    {
                        item.capDrag.blockDrag = false;
                        BlockDrag(true);
                        item.done.Invoke();
                    }
                }
            }
        }
        public void BlockDrag(bool isBlock)
        {
            foreach (var item in fixObjectV1s)
            {
                item.GetComponent<DragGameObject>().blockDrag = isBlock;
            }
        }



    }
}
