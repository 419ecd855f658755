/*
 * Returns the object's current step, moving index on by one when the current entry is ended and is
 * not the last.
 */
using UnityEngine;
namespace SpecificHeatMeasurement85
{
    public class StepDataArray : MonoBehaviour
    {
        public StepData[] stepDatas;
        public int index = 0;
        public StepData getStepData()
        {
            // An empty stepDatas fails at the index, and the last entry is returned even when it
            // is ended.
            if (index < stepDatas.Length - 1 && stepDatas[index].isEnd)
            {
                index++;

            }
            return stepDatas[index];
        }
    }
}
