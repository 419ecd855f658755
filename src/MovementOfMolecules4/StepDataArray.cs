/*
 * Holds a component's list of step records and a cursor into that list.
 */
namespace MovementOfMolecules4
{
    using System;
    using UnityEngine;

    [Serializable]
    public class StepData
    {
        public EventStepType eventStepType;
        public int stepIndex;
        public bool isEnd;
    }

    public class StepDataArray : MonoBehaviour
    {
        public StepData[] stepDatas;
        public int index = 0;
        /// <summary>
        /// The cursor moves forward lazily. The index moves by one only when its entry is marked
        /// isEnd and is not the last entry. For example, with three entries and index 2, the index
        /// stays at 2 even when entry 2 has ended. An empty array throws.
        /// </summary>
        public StepData GetStepData()
        {
            if (index < stepDatas.Length - 1 && stepDatas[index].isEnd)
            {
                index++;
            }
            return stepDatas[index];
        }
    }
}
