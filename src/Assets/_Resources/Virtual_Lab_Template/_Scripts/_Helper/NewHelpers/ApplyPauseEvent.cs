/*
 * Relays the EventsManager static pause and resume events to inspector UnityEvents.
 */
using UnityEngine;
using UnityEngine.Events;
namespace Template
{
    public class ApplyPauseEvent : MonoBehaviour
    {
        public UnityEvent paused;
        public UnityEvent Resum;
        private void Start()
        {
            EventsManager.psuseExp += Paused;
            EventsManager.resumExp += Resume;
        }
        /// <summary>
        /// Unsubscribing keeps the static events from calling into a destroyed component.
        /// </summary>
        private void OnDestroy()
        {
            EventsManager.psuseExp -= Paused;
            EventsManager.resumExp -= Resume;
        }

        void Paused()
        {
            paused.Invoke();
        }
        void Resume()
        {
            Resum.Invoke();
        }


    }
}
