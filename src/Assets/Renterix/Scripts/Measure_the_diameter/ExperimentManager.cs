/*
 * Counts how many micrometer events are complete; once all are, it marks step 3 completed and
 * re-enables step-order switching if an EventsManager exists. The check runs inside the loop, so
 * it fires on the iteration where the count reaches the array length; an empty array never fires
 * it.
 */
using Template;
using UnityEngine;

namespace Measure_the_diameter
{
    public class ExperimentManager : MonoBehaviour
    {
        public MicormeterEvent[] micormeterEvents;

        public void MicormeterWork()
        {
            int count = 0;
            for (int i = 0; i < micormeterEvents.Length; i++)
            {
                if (micormeterEvents[i].complete)
                {
                    count++;
                    print("count increment");
                }

                if (count == micormeterEvents.Length)
                {
                    StepsOrderTemplate.instance.SetStepCompleted(3);
                    if (EventsManager.instance)
                        EventsManager.instance.EnableSwitchStepsOrder();
                    print("Done increment");
                }
            }

        }
    }
}
