/*
 * Records that a timer has ended once TimePass is called.
 */
using UnityEngine;

namespace OldRicketyTruck
{
    public class TimeCompleted : MonoBehaviour
    {
        public bool timerEnd;
        public void TimePass()
        {
            timerEnd = true;
        }
    }
}
