using UnityEngine;
using UnityEngine.Events;

namespace ForceMassAndAcceleration64
{
    // The timer beside the track: after a run it is ready to be read; clicking it reads it and frees the stand.
    public class TimerClick : MonoBehaviour
    {
        public bool isReady;
        public UnityEvent onClick;

        private void OnMouseDown()
        {
            if (!isReady)
                return;
            isReady = false;
            onClick.Invoke();
        }
    }
}
