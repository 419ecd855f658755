/*
 * Handles the tooltip and switcher buttons for a single instruction. The tooltip always flags
 * instruction currentIndex (10 by default) of the current language and plays the ListTools
 * singleton. ListTools' onEnd clears that flag and re-enables the buttons. The switcher panel
 * disables the three buttons until the close button restores them.
 */
using UnityEngine;
using UnityEngine.UI;
using Template;
namespace Colorless_plastids_Jo_230_FENSAVAN
{
    public class MicroscopeUI : MonoBehaviour
    {
        public int currentIndex = 10;
        public Button tooltipButton;
        public Button switcherButton;
        public Button resetButton;
        public GameObject switcherUiCanves;
        public Button closeButton;

        private void Awake()
        {
            tooltipButton.onClick.AddListener(TooltipsEvent);
            switcherButton.onClick.AddListener(SwitcheEvent);
            closeButton.onClick.AddListener(ClosePanel);
            // ListTools.instance must already be set when this Awake runs, because the listener is
            // added to it here.
            ListTools.instance.onEnd.AddListener(StopTooltip);

        }
        private void TooltipsEvent()
        {
            tooltipButton.interactable = false;
            switcherButton.interactable = false;
            resetButton.interactable = false;
            // There is no step check here: the flag is set whatever instruction is current.
            ListInstructionsManager.instance.instructionsLanguages[SettingsManager.instance.LanguageIndex].instructions[currentIndex].HighlightTools = true;
            ListTools.instance.Play();
        }

        private void SwitcheEvent()
        {
            tooltipButton.interactable = false;
            switcherButton.interactable = false;
            resetButton.interactable = false;
            switcherUiCanves.SetActive(true);
        }
        private void ClosePanel()
        {
            tooltipButton.interactable = true;
            switcherButton.interactable = true;
            resetButton.interactable = true;
            switcherUiCanves.SetActive(false);
        }
        private void StopTooltip()
        {
            tooltipButton.interactable = true;
            switcherButton.interactable = true;
            resetButton.interactable = true;
            ListInstructionsManager.instance.instructionsLanguages[SettingsManager.instance.LanguageIndex].instructions[currentIndex].HighlightTools = false;
        }
    }
}
