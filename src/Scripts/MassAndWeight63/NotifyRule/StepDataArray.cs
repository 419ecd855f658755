/*
 * Holds a Unity-serialized list of event steps and returns the current one, moving on once the
 * current step is marked as ended.
 */
using UnityEngine;
namespace MassAndWeight63
{
    [System.Serializable]
    public class StepData
    {
        public EventStepType eventStepType;
        public int stepIndex;
        public bool isEnd;
    }

    public class StepDataArray : MonoBehaviour
    {
        public StepData[] stepDatas;
        public int index;
        public StepData getStepData()
        {
            // Advances at most one step per call and never past the last entry; for example, at
            // index 0 with entry 0 ended, the call returns entry 1.
            if(index < stepDatas.Length - 1 && stepDatas[index].isEnd)
            {
                index++;
            }
            return stepDatas[index];
        }
    }
}
