/*
 * Walks a list of StepData entries: getStepData returns the current entry, first advancing by one
 * if it is ended, but never past the last.
 */
using UnityEngine;

namespace TheEffectOfAirResistance59
{
    public class StepDataArray : MonoBehaviour
    {

        public StepData[] stepDatas;

        public int index;


        public StepData getStepData()
        {
            if (index < stepDatas.Length - 1)
            {
                if (stepDatas[index].isEnd)
                    index++;
            }

            return stepDatas[index];
        }

    }



    [System.Serializable]
    public class StepData
    {
        public int stepIndex;

        public bool isEnd;

    }

}
