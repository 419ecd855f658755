/*
 * Hooks the restart and pause buttons so each click sets the public pause flag, opens a panel from
 * UIReferncePanels.instance and, when an XAPISender exists, logs a learning-record event.
 */
using UnityEngine;
using UnityEngine.UI;
namespace Template
{
    public class MainLoacalPanel : MonoBehaviour
    {
        /// <summary>
        /// Assigned in Awake, so the last instance to wake is the one other code sees.
        /// </summary>
        public static MainLoacalPanel instance;
        [SerializeField] private Button restartButton;
        [SerializeField] private Button pauseButton;
        [SerializeField] Image puaseImg;
        [SerializeField] Sprite puase, replay;
        /// <summary>
        /// Both clicks set this true; nothing here clears it.
        /// </summary>
        public bool pause;
        bool activeButtons;
        private void Awake()
        {
            instance = this;
            restartButton.onClick.AddListener(RestartButtonClick);
            pauseButton.onClick.AddListener(PauseButtonClick);
        }
        void RestartButtonClick()
        {
            pause = true;
            // The confirm panel is optional and null-checked, unlike replayPanel below.
            if (UIReferncePanels.instance.confirmRestartPanel)
            {
                UIReferncePanels.instance.confirmRestartPanel.SetActive(true);
            }
            if (XAPISender.instance)
            {
                XAPISender.instance.SendLRSEvent("Restart Button pressed", ID.pressed, string.Empty);
            }
        }
        void PauseButtonClick()
        {
            pause = true;
            UIReferncePanels.instance.replayPanel.SetActive(true);
            if (XAPISender.instance)
            {
                XAPISender.instance.SendLRSEvent("paused Button pressed", ID.paused, string.Empty);
            }
        }
    }
}
