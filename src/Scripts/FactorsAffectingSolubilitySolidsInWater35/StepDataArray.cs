/*
 * Walks through an Inspector-set list of step records and moves past a record once it is marked as
 * ended.
 */
using System;
using UnityEngine;

namespace FactorsAffectingSolubilitySolidsInWater35
{
    [Serializable]
    public class StepData
    {

        public int stepIndex;
        public bool isEnd;

    }
    public class StepDataArray : MonoBehaviour
    {
        public StepData[] stepDatas;
        public int index;
        public StepData getStepData()
        {
            // Never advances past the last entry; with three entries and index 2, index stays 2
            // even if that entry has ended.
            if (index < stepDatas.Length - 1)
            {

                if (stepDatas[index].isEnd)
                    index++;
            }
            return stepDatas[index];
        }
    }
}
