/*
 * Marks step stepIndex complete in StepsOrderTemplate on exactly the maxCount-th call to Check;
 * later calls do not repeat it, and a maxCount of zero never triggers it.
 */
using UnityEngine;
namespace Template
{
    public class EventNextWithCount : MonoBehaviour
    { 

        public int maxCount;
        public int stepIndex;

        int count;

        public void Check()
        {
            count++;
            if (count==maxCount)
            {
                StepsOrderTemplate.instance.SetStepCompleted(stepIndex);
            }
        }
    }
}
