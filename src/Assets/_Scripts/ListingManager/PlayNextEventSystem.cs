/*
 * Each PlayNext invokes the event at EventIndex and then moves to the next one, without wrapping
 * at the end of the array.
 */
using UnityEngine;
using UnityEngine.Events;
namespace Template
{
    public class PlayNextEventSystem : MonoBehaviour
    {
        public int EventIndex;
        public UnityEvent[] unityEvent;
        public void PlayNext()
        {
            unityEvent[EventIndex].Invoke();
            EventIndex++;
        }
    }
}
