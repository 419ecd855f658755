/*
 * Counts Check calls up to maxCount and fires maxEvent when the count is reached. Because count
 * stops at maxCount, every later Check fires maxEvent again; with maxCount 0 the first call fires.
 */
using UnityEngine;
using UnityEngine.Events;

namespace DissolvingConcept313
{
    public class CountEvent : MonoBehaviour
    {
        public int count;
        public int maxCount;
        public UnityEvent maxEvent;

        public void Check()
        {
            if (count < maxCount)
            {
                count++;
            }
            if (count == maxCount)
            {
                maxEvent.Invoke();
                return;
            }
        }
    }
}
