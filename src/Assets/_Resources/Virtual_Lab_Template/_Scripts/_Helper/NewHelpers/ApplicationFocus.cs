/*
 * Pauses the experiment when the application loses focus and resumes it when focus returns.
 * Neither happens when another pause or an overlay, such as the quiz, the rating panel or the
 * video, is in control. isPause makes each branch run only once per focus change.
 */
using UnityEngine;

namespace Template
{
    public class ApplicationFocus : MonoBehaviour
    {
        public string isFocused;
        bool timerStatus;
        bool isPause;

        void Start()
        {
            // Forced on so that Update keeps running while unfocused and can detect the focus
            // changes.
            if (!Application.runInBackground)
            {
                Application.runInBackground = true;
            }
        }
        void Update()
        {
            if (!Application.isFocused && !isPause)
            {
                // Set before the checks, so a blocked pause is not retried until focus is regained
                // and lost again.
                isPause = true;
                if (Bridge.instance.isPaused)
                {
                    return;
                }
                if (PauseManager.instance.isPaused)
                {
                    return;
                }
                if (MainLoacalPanel.instance.pause)
                {
                    return;
                }
                 if (UIReferncePanels.instance.quizFivePanel.activeInHierarchy)
                {
                    return;
                }
                 if (UIReferncePanels.instance.ratePanel && UIReferncePanels.instance.ratePanel.activeInHierarchy)
                {
                    return;
                }
                if (ExperimentVideoURL.instance && ExperimentVideoURL.instance.videoControllr.gameObject.activeInHierarchy)
                {
                    return;
                }
                EventsManager.instance.Pause();
            }
            else if (Application.isFocused && isPause)
            {
                isPause = false;
                // Nothing is resumed unless PauseManager is paused and none of the same overlays
                // or the Bridge pause holds.
                if (!PauseManager.instance.isPaused)
                {
                    return;
                }
                if (MainLoacalPanel.instance.pause)
                {
                    return;
                }
                if (UIReferncePanels.instance.quizFivePanel.activeInHierarchy)
                {
                    return;
                }
                if (UIReferncePanels.instance.ratePanel && UIReferncePanels.instance.ratePanel.activeInHierarchy)
                {
                    return;
                }
                if (ExperimentVideoURL.instance && ExperimentVideoURL.instance.videoControllr.gameObject.activeInHierarchy)
                {
                    return;
                }
                if (Bridge.instance.isPaused)
                {
                    return;
                }
                EventsManager.instance.Resum();
            }
        }
    }
}
