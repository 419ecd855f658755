/*
 * Toggles its panel on each click and, when the panel ends up open, reports this through
 * EventsManager; every subscribed instance other than the reporting one then closes its own panel.
 */
using UnityEngine;

namespace Template
{
    /// <summary>
    /// Opens and closes its panel; when another such panel opens, this one closes
    /// </summary>
    public class SwitchOpenButton : MonoBehaviour
    {
        public GameObject panel;

        private void OnEnable()
        {
            EventsManager.openPanel += OnOpenPanel;
        }

        private void OnDisable()
        {
            EventsManager.openPanel -= OnOpenPanel;
        }

        public void ClickButton()
        {
            panel.SetActive(!panel.activeSelf);
            // Checking activeSelf after the toggle means closing a panel reports nothing to the
            // others.
            if (panel.activeSelf && EventsManager.instance)
            {
                EventsManager.instance.onOpenPanel(this);
            }
        }

        void OnOpenPanel(SwitchOpenButton switchOpenButton)
        {
            if (switchOpenButton != this)
            {
                panel.SetActive(false);
            }
        }
    }
}
