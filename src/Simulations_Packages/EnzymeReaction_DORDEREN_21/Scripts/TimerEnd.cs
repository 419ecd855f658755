/*
 * Sets timerEnd when TimePass is called, but only while instruction 8 is current. Nothing here
 * clears the flag.
 */
using Template;
using UnityEngine;

namespace EnzymeReaction_DORDEREN_21
{
    public class TimerEnd : MonoBehaviour
    {
        public bool timerEnd;

        public void TimePass()
        {
            if (ListInstructionsManager.instance.currentIndex == 8)
            {
                timerEnd = true;
            }
        }
    }
}
