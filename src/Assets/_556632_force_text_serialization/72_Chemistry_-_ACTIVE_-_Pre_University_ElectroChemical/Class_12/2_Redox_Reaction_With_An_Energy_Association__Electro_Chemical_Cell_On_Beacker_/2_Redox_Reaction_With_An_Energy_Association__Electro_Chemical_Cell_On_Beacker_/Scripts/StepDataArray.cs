/*
 * Returns the current step record, first moving index forward by one when that record is flagged
 * ended and is not the last element.
 */
using UnityEngine;
namespace EnergyAssociatedReaction83
{
    public class StepDataArray : MonoBehaviour
    {
        public StepData[] stepDatas;
        public int index;

        public StepData GetStepData()
        {
            if (index < stepDatas.Length - 1 && stepDatas[index].isEnd == true)
            {
                index++;
            }
            return stepDatas[index];
        }
    }

}
