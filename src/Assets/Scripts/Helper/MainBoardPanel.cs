/*
 * Holds the main board's buttons. Awake wires only restart and safety tools, and OnEnable
 * refreshes ProgressSlider when one exists so the shown progress matches the current instruction.
 * The other handlers forward to ListInstructionsManager or UIReferences.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Template
{
    public class MainBoardPanel : MonoBehaviour
    {
        [SerializeField] 
        public Button timerbutton ;
        [SerializeField]
        public Button nextbutton;
        [SerializeField]
        public Button prevbutton;
        [SerializeField]
        public Button settingButton;
        [SerializeField]
        public Button resueltButton;
        [SerializeField]
        public Button restartButton;
        [SerializeField]
        public Button safetyToolsButton;

        private void Awake()
        {
            restartButton.onClick.AddListener(Restart);
            safetyToolsButton.onClick.AddListener(SafetTolsButton);
        }
        private void OnEnable()
        {
            if(ProgressSlider.instance)
                ProgressSlider.instance.SetSlider();
        }
        /// <summary>
        /// Replaces the main and instruction panels with the timer info panel and hides the timer
        /// button itself.
        /// </summary>
        void OpenTimmerPanel()
        {
            UIReferences.instance.timerInfoPanel.SetActive(true);
            UIReferences.instance.mainPanel.SetActive(false);
            UIReferences.instance.instructionPanel.SetActive(false);
            timerbutton.gameObject.SetActive(false);
        }
        void NextButtonClick()
        {
            ListInstructionsManager.instance.PalyNextInstruction();
        }
        void PrevButtonClick()
        {
            ListInstructionsManager.instance.PrevInstruction();
        }
        void OpenSettingPanel()
        {
            UIReferences.instance.OpenSettingPanel();
        }
        void OpenResueltSetting()
        {
            UIReferences.instance.OpenResuelt();
        }
        void Restart()
        {
            // Reloads the active scene by name, rebuilding its objects from their loaded state;
            // objects kept across loads are not reset.
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
        void SafetTolsButton()
        {
            // Moves the main camera to position 0, shows the safety panel in place of the helper
            // panel, then activates panel 2. It has none of the camera or magnifier guards
            // SafetyToolsButton uses.
            FPSManager.instance.mainCamera.GetComponent<CameraMovement>().MoveToPos(0);
            UIReferncePanels.instance.safetyPanel.SetActive(true);
            UIReferncePanels.instance.helperPanel.SetActive(false);
            UIReferncePanels.instance.ActivePanel(2, true);
        }
    }
}
