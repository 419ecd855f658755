/*
 * Hides the switcher panel for a set time on request, and keeps it hidden every frame while
 * showResuletIndex is 0 and the instructions are unseen.
 */
using UnityEngine;

namespace ReactionOfMetalsWithDiluteHydrochloricAcid
{
    public class HideSwitcherPanel : MonoBehaviour
    {
        public bool didSeeInstructions;
        public GameObject switcherPanel;

        public void SetBool(bool yes)
        {
            didSeeInstructions = yes;
        }

        public void HideForDuration(float duration)
        {
            switcherPanel.SetActive(false);

            // Show is called by name after duration seconds, but the Update rule can hide the
            // panel again straight away.
            Invoke("Show", duration);
        }

        private void Show()
        {
            switcherPanel.SetActive(true);
        }

        private void Update()
        {
            if(StepOrderManager.instance.showResuletIndex == 0 && didSeeInstructions == false)
            {
                switcherPanel.SetActive(false);
            }
            
        }
    }
}
