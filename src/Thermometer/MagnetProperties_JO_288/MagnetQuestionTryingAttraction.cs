/*
 * Counts which listed tools have entered this trigger and completes the step once, when InBound
 * reports triggerCount outside the tools array. A tool carrying AttractionObjects sets haveTool
 * and disables the clamp colliders. After that, no entry is counted or handled, though the
 * completion check still runs on every entry.
 */
using UnityEngine;
using Template;

namespace MagnetProperties_JO_288
{
    [System.Serializable]
    public class Tools
    {
        public GameObject tools;
        public bool hasEntered;
        public UnityEngine.Events.UnityEvent onHaveTool;
    }
    public class MagnetQuestionTryingAttraction : MonoBehaviour
    {
        public int stepIndex;
        public Tools[] tools;
        public BoxCollider[] changeClampColliders;
        public bool isDone;


        public bool haveTool;

        int triggerCount = 0;

        public void OnTriggerEnter(Collider other)
        {

            if (!haveTool)
            {
                foreach (var item in tools)
                {
                    // Tools are matched by GameObject name, so two objects with the same name
                    // count as one tool.
                    if (other.name == item.tools.name)
                    {
                        if (!item.hasEntered)
                        {
                            // hasEntered makes each tool count only once, and the cap keeps
                            // triggerCount at most tools.Length.
                            if (triggerCount < tools.Length)
                            {
                                triggerCount++;
                            }
                            item.hasEntered = true;
                        }
                        if (other.GetComponent<AttractionObjects>())
                        {
                            haveTool = true;
                            DealWithCollider(false);
                        }
                        // onHaveTool fires on every matching entry, not just the first.
                        item.onHaveTool.Invoke();

                    }
                }
            }

            if (!isDone)
            {
                if (!IsInBoundOfAarrayHelper.InBound(triggerCount, tools))
                {
                    StepsOrderTemplate.instance.SetStepCompleted(stepIndex);
                    isDone = true;
                }
            }
        }
        public void DealWithCollider(bool active)
        {
            foreach (var item in changeClampColliders)
            {
                item.enabled = active;

            }
        }
    }
}
