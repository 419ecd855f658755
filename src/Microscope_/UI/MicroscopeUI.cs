/*
 * Gives the same tooltip and switcher behavior as the helper UI, also locking the reset button. A
 * turn-on button flips the lens material's "_Editor" value between 0 and 1.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Template
{
    public class MicroscopeUI : MonoBehaviour
    {
        public Button tooltipButton;
        public Button switcherButton;
        public Button resetButton;
        public Button turnOnButton;
        public GameObject switcherUiCanves;
        public ListTools listTools;
        public Button closeButton;
        /// <summary>
        /// Instruction indices whose step allows the tooltip; each must be a valid index in every
        /// language's instructions list.
        /// </summary>
        public int[] currentIndex;
        private int index;




        private void Awake()
        {
            tooltipButton.onClick.AddListener(TooltipsEvent);
            switcherButton.onClick.AddListener(SwitcheEvent);
            closeButton.onClick.AddListener(ClosePanel);
            turnOnButton.onClick.AddListener(ChangeScreen);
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
                    resetButton.interactable = false;
                    ListInstructionsManager.instance.instructionsLanguages[SettingsManager.instance.LanguageIndex].instructions[currentIndex[i]].HighlightTools = true;
                    // Stored so StopTooltip, called from ListTools.onEnd, can clear the highlight
                    // on the same step.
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
        /// <summary>
        /// Closing the switcher panel restores all three buttons.
        /// </summary>
        void ClosePanel()
        {
            tooltipButton.interactable = true;

            switcherButton.interactable = true;
            resetButton.interactable = true;
            switcherUiCanves.SetActive(false);
        }

        /// <summary>
        /// Runs when ListTools finishes, unlocking the buttons and clearing the highlight set by
        /// TooltipsEvent.
        /// </summary>
        private void StopTooltip()
        {

            tooltipButton.interactable = true;
            switcherButton.interactable = true;
            resetButton.interactable = true;

            ListInstructionsManager.instance.instructionsLanguages[SettingsManager.instance.LanguageIndex].instructions[index].HighlightTools = false;


        }

        public void ChangeScreen()
        {
            Material material = MicroScope.LensMicroScopeManager.instance.uIBlur.GetComponent<Image>().material;
            // Any value other than 0 switches to 0, so the float acts as a two-state toggle.
            if (material.GetFloat("_Editor") == 0)
            {
                material.SetFloat("_Editor", 1f);
            }
            else
            {
                material.SetFloat("_Editor", 0f);
            }
            // The material read from the uIBlur Image is assigned to the world canvas Image, so
            // both hold the same material object and show the same "_Editor" state.
            MicroScope.LensMicroScopeManager.instance.worldCanves.GetComponent<Image>().material = material;
        }

    }
}
