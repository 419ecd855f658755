/*
 * Central holder of the main UI panel objects, reached through the static instance set in Awake.
 * Each open or close method first calls RemoveAll, which deactivates a fixed set of panels, and
 * then activates the panels for the requested screen. Panels outside that set, such as mainPanel,
 * selectTypePlayPanel and timerPanel, keep their state unless a method sets them explicitly.
 */
using UnityEngine;

namespace Template
{
    public class UIReferences : MonoBehaviour
    {
        public static UIReferences instance;

        public GameObject allPanels;
        public GameObject languagePanel, selectTypePlayPanel,
                          timerPanel, skipPanel, settingPanel, resueltPanel;

        [Header("-----------------")]
        public GameObject timerInfoPanel;
        public GameObject mainPanel;


        public GameObject instructionPanel, mobileControlPanel,
            quizPanel;

        public GameObject[] panels;

        public GameObject timerButton;

        public GameObject arrowHint;

        [Header("SwitcherButton")]
        public GameObject switchersButton;
        public GameObject next, back, restartButton;

        public GameObject materialCardsName;

        private void Awake()
        {
            instance = this;
            // The switcher buttons start hidden whenever this component wakes, whatever their
            // state in the scene.
            switchersButton.SetActive(false);
        }

        public void RemoveAll()
        {

            languagePanel.SetActive(false);
            timerInfoPanel.SetActive(false);
            skipPanel.SetActive(false);
            settingPanel.SetActive(false);
            resueltPanel.SetActive(false);
            instructionPanel.SetActive(false);
        }

        public void TimerUI()
        {
            RemoveAll();
            timerPanel.SetActive(true);
            languagePanel.SetActive(false);
        }

        public void OpenLanguagePanel()
        {
            RemoveAll();
            // Only this method hides mainPanel. CloseSettingPanel and CloseResueltPanel show it
            // again.
            mainPanel.SetActive(false);
            languagePanel.SetActive(true);
        }

        public void OpenSelectTypePanel()
        {
            RemoveAll();
            selectTypePlayPanel.SetActive(true);
        }

        public void OpenSettingPanel()
        {
            RemoveAll();
            settingPanel.SetActive(true);
        }

        public void CloseSettingPanel()
        {
            RemoveAll();
            // Closing settings also brings back the instruction panel, which RemoveAll hid when
            // settings opened.
            instructionPanel.SetActive(true);
            mainPanel.SetActive(true);
        }

        public void OpenResuelt()
        {
            RemoveAll();
            resueltPanel.SetActive(true);
        }
        public void CloseResueltPanel()
        {
            RemoveAll();
            mainPanel.SetActive(true);
        }

    }

}
