/*
 * Starts the shared Timer through its singleton whenever StartTime is called.
 */
using Template;
using UnityEngine;

namespace StateOfMatter_DORDEREN_20
{
    public class StartTimer : MonoBehaviour
    {
        public float timeToWait;

        public void StartTime()
        {
            Timer.instance.StartTimer();

        }
    }
}
