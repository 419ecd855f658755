/*
 * Counts Increase calls and invokes countEvent when the count reaches exactly maxCount. Later
 * calls keep counting but never fire it again.
 */
using UnityEngine;
using UnityEngine.Events;

namespace ReactionOfMetalsWithWater
{
    public class EventRotate : MonoBehaviour
    {
        int count;
        public int maxCount;
        public UnityEvent countEvent;

        public void Increase()
        {
            count++;
            if (count == maxCount)
            {
                countEvent.Invoke();
            }
        }

    }
}
