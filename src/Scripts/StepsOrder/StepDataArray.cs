/*
 * Hands out the current StepData, advancing past an entry marked isEnd, and reports completion of
 * the step at index to StepsOrderTemplate.
 */
using UnityEngine;

namespace Template
{
    public class StepDataArray : MonoBehaviour
    {
        public StepData[] stepDatas;

        public int index;
        public StepData GetStepData()
        {
            // Advances at most one entry per call and never past the last. Example: with 3 entries
            // and index 2, index stays 2 even if that entry is marked isEnd.
            if (index < stepDatas.Length - 1 && stepDatas[index].isEnd)
            {
                index++;
            }

            return stepDatas[index];
        }

        public void GoNextStep()
        {
            StepsOrderTemplate.instance.SetStepCompleted(index);
        }
    }
}
