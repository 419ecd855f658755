/*
 * Pauses the game's events whenever this panel is enabled. Either resume button resumes them, and
 * so does destroying the panel while it is still paused. The shared flag lives on MainLoacalPanel.
 */
using UnityEngine;
using UnityEngine.UI;
namespace Template
{
    public class ResumPanel : MonoBehaviour
    {
        [SerializeField]
        Button resumButton,resumButton1;
        private void Awake()
        {
            resumButton.onClick.AddListener(ResumButton);
            resumButton1.onClick.AddListener(ResumButton);
        }
        private void OnEnable()
        {
            EventsManager.instance.Pause();
            MainLoacalPanel.instance.pause = true;
        }
        private void OnDestroy()
        {
            // Checking pause first keeps Resum from running again after a resume button has
            // already run it.
            if (MainLoacalPanel.instance.pause)
            {
                MainLoacalPanel.instance.pause = false;
                EventsManager.instance.Resum();
            }
        }
        void ResumButton()
        {
            MainLoacalPanel.instance.pause = false;
            EventsManager.instance.Resum();
            UIReferncePanels.instance.replayPanel.SetActive(false);
        }
    }
}
