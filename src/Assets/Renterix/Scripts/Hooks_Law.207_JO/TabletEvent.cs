/*
 * Controls whether the Next button is interactable. The button's NavigationInstructions lives on
 * element 2 of the current language's UI object elements. disableNext locks the button while the
 * current step is stepIndex, unless the graph has already been finished, and unlocks it at any
 * other step. NextStep unlocks it and sets endGraph, so later disableNext calls at that step leave
 * the button enabled.
 */
using Template;
using UnityEngine;

namespace Hooks_Law_207_JO
{
    public class TabletEvent : MonoBehaviour
    {
        public bool endGraph;
        public void disableNext(int stepIndex)
        {
            if (ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                if (!endGraph)
                {
                    UIReferncePanels.instance.languageUIElemnets[SettingsManager.instance.LanguageIndex].
                        uIObjectElemnets[2].obj.GetComponent<NavigationInstructions> ().nextbutton.interactable = false;
                }
            }
            else
            {
                UIReferncePanels.instance.languageUIElemnets[SettingsManager.instance.LanguageIndex].
                      uIObjectElemnets[2].obj.GetComponent<NavigationInstructions> ().nextbutton.interactable = true;
            }
                
        }

        public void NextStep(int stepIndex)
        {
            if (ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                UIReferncePanels.instance.languageUIElemnets[SettingsManager.instance.LanguageIndex].
                    uIObjectElemnets[2].obj.GetComponent<NavigationInstructions>().nextbutton.interactable = true;
                endGraph = true;
            }
        }
    }
}
