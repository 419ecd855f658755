/*
 * Wires the microscope toolbar. The tooltip button plays listTools highlighting only while the
 * current instruction index is listed in currentIndex. The switcher button opens a canvas that
 * closeButton hides. While a tooltip or the switcher is open, all three toolbar buttons are
 * non-interactive. StopTooltip, run when listTools ends, turns them back on.
 */
using UnityEngine;
using UnityEngine.UI;

namespace living_organisms_composed
{
    public class MicroscopeUI : MonoBehaviour
    {
        public Button tooltipButton, switcherButton, resetButton;
        public GameObject switcherUiCanves;
        public Template.ListTools listTools;
        public Button closeButton;
        public int[] currentIndex;
        int index;

        private void Awake()
        {
            tooltipButton.onClick.AddListener(TooltipsEvent);
            switcherButton.onClick.AddListener(SwitcheEvent);
            closeButton.onClick.AddListener(ClosePanel);
            listTools.onEnd.AddListener(StopTooltip);
        }

        /// <summary>
        /// With currentIndex {2, 5} and current instruction 5, the second entry matches. That
        /// instruction's HighlightTools is set for the active language, index is stored and the
        /// tools play. With no match, nothing happens.
        /// </summary>
        private void TooltipsEvent()
        {
            for (int i = 0; i < currentIndex.Length; i++)
            {
                if (i > currentIndex.Length) return;
                if (Template.ListInstructionsManager.instance.currentIndex == currentIndex[i])
                {
                    tooltipButton.interactable = false;
                    switcherButton.interactable = false;
                    resetButton.interactable = false;
                    Template.ListInstructionsManager.instance.instructionsLanguages[Template.SettingsManager.instance.LanguageIndex].instructions[currentIndex[i]].HighlightTools = true;
                    index = currentIndex[i];
                    listTools.Play();
                    return;
                }
            }

        }
        void SwitcheEvent()
        {
            tooltipButton.interactable = false;
            switcherButton.interactable = false;
            resetButton.interactable = false;
            switcherUiCanves.SetActive(true);
        }
        void ClosePanel()
        {
            tooltipButton.interactable = true;
            switcherButton.interactable = true;
            resetButton.interactable = true;
            switcherUiCanves.SetActive(false);
        }
        /// <summary>
        /// It clears HighlightTools on the instruction saved by the last TooltipsEvent. If no
        /// tooltip has played yet, index is 0.
        /// </summary>
        void StopTooltip()
        {
            print(index);
            tooltipButton.interactable = true;
            switcherButton.interactable = true;
            resetButton.interactable = true;
            Template.ListInstructionsManager.instance.instructionsLanguages[Template.SettingsManager.instance.LanguageIndex].instructions[index].HighlightTools = false;
        }

    }
}
