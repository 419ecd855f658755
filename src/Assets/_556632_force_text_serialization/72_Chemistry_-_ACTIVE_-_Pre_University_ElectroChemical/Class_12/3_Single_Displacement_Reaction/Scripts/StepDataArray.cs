/*
 * Returns the current step record. When that record is flagged ended and is not the last element,
 * index first moves forward by one.
 */
using UnityEngine;
namespace SingleDisplacementReaction82
{
    public class StepDataArray : MonoBehaviour
    {
        public StepData[] stepDatas;
        public int index;

        public StepData getStepData()
        {
            if (index < stepDatas.Length - 1 && stepDatas[index].isEnd == true)
            {
                index++;
            }
            return stepDatas[index];
        }
    }

}
