using UnityEngine;
using Template;
using UnityEngine.UI;

namespace HeatTemperatureJo279
{
    /// <summary>
    /// Ties the timer button and the next-instruction button to a tablet's focus. When the mouse is
    /// released, the timer button is enabled only if the tablet is focused. openTimer starts the
    /// shared timer, enables its panel, moves the lens to position 2 and hides the pressed button.
    /// NextStep and disableNext control the next button on element 2 of the current language's
    /// panels: on the given step, disableNext keeps it off until NextStep has set endGraph, and on
    /// any other step it turns the button back on.
    /// </summary>
    public class EventTablet : MonoBehaviour
    {

        public Button timerButton;
        private TabletFocusOn tablet;
        bool isOpen;
        /// <summary>
        /// Once NextStep sets this, disableNext no longer blocks the next button. Nothing in this
        /// class clears it.
        /// </summary>
        bool endGraph;


        void Awake()
        {
            // Disabled in Awake so the timer can't be started before the tablet gets focus.
            timerButton.interactable = false;
            tablet = GetComponent<TabletFocusOn>();

        }

        public void NextStep(int stepIndex)
        {
            if (ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                // Acts only when the current instruction is stepIndex. It enables next and records
                // that the graph stage has ended.
                UIReferncePanels.instance.languageUIElemnets[SettingsManager.instance.LanguageIndex].uIObjectElemnets[2].obj.GetComponent<NavigationInstructions>().nextbutton.interactable = true;
                endGraph = true;
            }
        }

        public void disableNext(int stepIndex)
        {
            if (ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                // On the given step, next is blocked only until NextStep has run.
                if (!endGraph)
                {
                    UIReferncePanels.instance.languageUIElemnets[SettingsManager.instance.LanguageIndex].uIObjectElemnets[2].obj.GetComponent<NavigationInstructions>().nextbutton.interactable = false;

                }

            }
            else
            {
                // On any other step, the button is turned back on, which undoes a block left from
                // the target step.
                UIReferncePanels.instance.languageUIElemnets[SettingsManager.instance.LanguageIndex].uIObjectElemnets[2].obj.GetComponent<NavigationInstructions>().nextbutton.interactable = true;
            }






        }



        public void openTimer(GameObject button)
        {
            // Outside focus, the button stays visible and the timer doesn't start.
            if (tablet.isFocus)
            {
                Timer.instance.StartTimer();
                UIReferncePanels.instance.timerPanel.GetComponent<TimerPanel>().enabled = true;
                EvvitiaTemplate.CameraLenseManagerV1.instance.CameraLenseMovement(2);
                button.SetActive(false);


            }
        }


        public void interActive(Button button)
        {
            // This reads TabletFocusOn again rather than using the cached tablet field. The button
            // is disabled only while the tablet is focused.
            if (GetComponent<TabletFocusOn>().isFocus)
            {
                button.interactable = false;

            }
        }


        void OnMouseUp()
        {
            // Refreshed on every mouse release, so the timer button follows the focus state at
            // that moment.
            isOpen = tablet.isFocus;
            timerButton.interactable = isOpen;
        }

    }
}
