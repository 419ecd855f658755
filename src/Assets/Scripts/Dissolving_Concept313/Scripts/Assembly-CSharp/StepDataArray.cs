/*
 * Walks an ordered list of step records. getStepData returns the current record, first moving past
 * it if it has ended.
 */
using UnityEngine;
using UnityEngine.Events;

namespace SolubilityConcept
{
    public class StepDataArray : MonoBehaviour
    {
        public StepData[] stepDatas;
        public int index;
        public StepData getStepData()
        {
            // The index never passes the last element: with 3 records, index stops at 2 and that
            // record is returned forever.
            if (index < stepDatas.Length - 1)
            {
                if (stepDatas[index].isEnd)
                {
                    index++;
                }
            }
            return stepDatas[index];
        }
    }
}
