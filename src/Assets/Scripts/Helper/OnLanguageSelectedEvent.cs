/*
 * Forwards LanguagePanel's static language-selected event to a UnityEvent set up in the Inspector.
 * It subscribes in Start and removes the same method group in OnDestroy.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Template
{
    public class OnLanguageSelectedEvent : MonoBehaviour
    {
        public UnityEvent onLanguageSelected;
        // Start is called before the first frame update
        void Start()
        {
            LanguagePanel.onLanguageSelected += onLanguageSelected.Invoke;
        }

        private void OnDestroy()
        {
            LanguagePanel.onLanguageSelected -= onLanguageSelected.Invoke;
        }
    }
}
