/*
 * Drives the tooltip and switcher buttons. While the tooltip list plays or the switcher panel is
 * open, the tooltip, switcher and reset buttons are disabled. They come back when ListTools raises
 * onEnd or when the close button is pressed. The tooltip runs only on instruction steps listed in
 * currentIndex, and it flags the matching instruction of the current language to highlight its
 * tools.
 */
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace StudyOfPlantAnimal_JO_228
{
    public class MicroscopeUI : MonoBehaviour
    {
        public Button tooltipButton;
        public Button switcherButton;
        public Button resetButton;
        public GameObject switcherUiCanves;
        public ListTools listTools;
        public Button closeButton;
        /// <summary>
        /// Instruction indices on which the tooltip may run; a click on any other step does
        /// nothing.
        /// </summary>
        public int[] currentIndex;
        /// <summary>
        /// Remembers the flagged instruction, so StopTooltip clears that same entry instead of
        /// re-reading the manager's current index.
        /// </summary>
        int index;
        private void Awake()
        {
            tooltipButton.onClick.AddListener(TooltipsEvent);
            switcherButton.onClick.AddListener(SwitcheEvent);
            closeButton.onClick.AddListener(ClosePanel);
            listTools.onEnd.AddListener(StopTooltip);
        }

        private void TooltipsEvent()
        {
            for (int i = 0; i < currentIndex.Length; i++)
            {
               if(ListInstructionsManager.instance.currentIndex == currentIndex[i])
                {
                    tooltipButton.interactable = false;
                    switcherButton.interactable = false;
                    resetButton.interactable = false;
                    ListInstructionsManager.instance.instructionsLanguages[SettingsManager.instance.LanguageIndex].instructions[currentIndex[i]].HighlightTools = true;
                    index = currentIndex[i];
                    listTools.gameObject.SetActive(true);
                    listTools.Play();
                    // Stops at the first match, so a duplicate in currentIndex has no extra
                    // effect.
                    return;
                }
            }           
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
            print(index);
            tooltipButton.interactable = true;
            switcherButton.interactable = true;
            resetButton.interactable = true;
            ListInstructionsManager.instance.instructionsLanguages[SettingsManager.instance.LanguageIndex].instructions[index].HighlightTools = false;
        }
    }
}
