/*
 * Completes a step once every listed part is finished. Start collects the StepData from each
 * listed transform. CheckAllPart is called whenever a collider leaves this trigger, or directly.
 * It returns as soon as any part has finshedPart unset. Otherwise it completes the step type
 * stored on the first StepData.
 */
using System.Collections.Generic;
using Template;
using UnityEngine;

namespace ReactionOfMetalsWithWater
{
    public class CheckFinsh : MonoBehaviour
    {
        [SerializeField]
        Transform[] transforms;
        List<StepData> stepDatas = new List<StepData>();
        void Start()
        {

            foreach (var item in transforms)
            {
                stepDatas.Add(item.GetComponent<StepData>());
            }

        }

        private void OnTriggerExit(Collider other)
        {
            CheckAllPart();
        }

        public void CheckAllPart()
        {

            foreach (var item in stepDatas)
            {
                if (!item.finshedPart)
                {
                    return;
                }
            }
            // If transforms is empty, the loop passes and indexing element 0 throws
            // ArgumentOutOfRangeException.
            StepsOrderManager.instance.SetStepCompleted(stepDatas[0].eventStepType);
        }
    }
}
