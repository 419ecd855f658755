/*
 * Tracks whether the object is inside a HotWater trigger. Entering advances the instruction step
 * through EventNextStepOrder and leaving calls EventNextStepOrder2, each only when an
 * EventsManager instance exists. RePostionPipe reads inHotWater to choose where the pipe rests.
 */
using UnityEngine;

namespace Template
{
    public class PipeInfo : MonoBehaviour
    {
        public bool inHotWater;

        private void OnTriggerEnter(Collider other)
        {
            if (other.GetComponent<HotWater>())
            {
                inHotWater = true;
                if (EventsManager.instance)
                {
                    EventsManager.instance.EventNextStepOrder();
                }
            }
        }



        private void OnTriggerExit(Collider other)
        {
            if (other.GetComponent<HotWater>())
            {
                inHotWater = false;
                if (EventsManager.instance)
                {
                    EventsManager.instance.EventNextStepOrder2();
                }
            }
        }
    }
}
