/*
 * Wires the microscope helper buttons: the tooltip button highlights the current instruction's
 * tools while ListTools plays, and the switcher button opens a panel that the close button
 * dismisses. Both buttons stay locked while either is active.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Template
{
    public class MicroscopeHelperUI : MonoBehaviour
    {
        public Button tooltipButton;
        public Button switcherButton;
        public GameObject switcherUiCanves;
        public ListTools listTools;
        public Button closeButton;
        /// <summary>
        /// Instruction indices that have tooltips; the tooltip button does nothing on any other
        /// step.
        /// </summary>
        public int[] currentIndex;
        private int index;



        private void Awake()
        {
            tooltipButton.onClick.AddListener(TooltipsEvent);
            switcherButton.onClick.AddListener(SwitcheEvent);
            closeButton.onClick.AddListener(ClosePanel);
            listTools.onEnd.AddListener(StopTooltip);
        }

        void TooltipsEvent()
        {
            for (int i = 0; i < currentIndex.Length; i++)
            {
                if (i > currentIndex.Length) return;
                if (ListInstructionsManager.instance.currentIndex == currentIndex[i])
                {
                    tooltipButton.interactable = false;

                    switcherButton.interactable = false;
                    ListInstructionsManager.instance.instructionsLanguages[SettingsManager.instance.LanguageIndex].instructions[currentIndex[i]].HighlightTools = true;
                    // The index is kept so StopTooltip clears the same instruction when ListTools
                    // reports its end.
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
            switcherUiCanves.SetActive(true);
        }
        void ClosePanel()
        {
            tooltipButton.interactable = true;

            switcherButton.interactable = true;
            switcherUiCanves.SetActive(false);
        }

        private void StopTooltip()
        {

            print(index);
            tooltipButton.interactable = true;
            switcherButton.interactable = true;

            // The flag is cleared in the list for the language current at the end, which matches
            // the list it was set in only if the language did not change meanwhile.
            ListInstructionsManager.instance.instructionsLanguages[SettingsManager.instance.LanguageIndex].instructions[index].HighlightTools = false;


        }

    }
}
