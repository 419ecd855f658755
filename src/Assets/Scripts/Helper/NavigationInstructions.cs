/*
 * Drives the Next and Back buttons for the instruction list and blocks both while either of two
 * lock flags is set. EventsManager's disable events set a flag at once, and its enable events
 * clear it after a 0.1 second delay, so clicks within that delay are still refused. SetElements
 * hides Back on the first instruction and Next on the last.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Template
{
    public class NavigationInstructions : MonoBehaviour
    {
        [SerializeField]
        public Button nextbutton;
        [SerializeField]
        public Button prevbutton;

        /// <summary>
        /// Set while step-order switching is disabled; both buttons check it together with
        /// notActiveScripts.
        /// </summary>
        [HideInInspector]
        public bool notActiveStepsOrder;
        [HideInInspector]
        public bool notActiveScripts;
        private void Start()
        {
            if (nextbutton)
                nextbutton.onClick.AddListener(NextButtonClick);
            if (prevbutton)
                prevbutton.onClick.AddListener(PrevButtonClick);
            // Subscriptions happen in Start, so a disable event raised before this object starts
            // is not seen.
            EventsManager.enableSwitchStepsOrder += Changed;
            EventsManager.disableSwitchStepsOrder += delegate () {

                notActiveStepsOrder = true;
            };
            EventsManager.enableSwitchStepsOrder1 += Changed1;
            EventsManager.disableSwitchStepsOrder1 += delegate () {

                notActiveScripts = true;
            };
            SetElements();
        }
        private void OnDestroy()
        {
            EventsManager.enableSwitchStepsOrder -= Changed;
            EventsManager.disableSwitchStepsOrder -= delegate () {

                notActiveStepsOrder = true;
            };
            EventsManager.enableSwitchStepsOrder1 -= Changed1;
            EventsManager.disableSwitchStepsOrder1 -= delegate () {

                notActiveScripts = true;
            };
        }
        public void Changed()
        {
            // StartCoroutine needs an active object, so when this one is inactive the flag is not
            // cleared.
            if (gameObject.activeInHierarchy)
            {
                StartCoroutine(NotActive(false));
            }
        }
        public void Changed1()
        {
            if (gameObject.activeInHierarchy)
            {
                StartCoroutine(NotActive1(false));
            }
        }
        IEnumerator NotActive(bool active)
        {
            // The delay is 0.1 s of scaled time, so with a time scale of zero the flag stays set
            // until time runs again.
            yield return new WaitForSeconds(0.1f);
            notActiveStepsOrder = active;
        }
        IEnumerator NotActive1(bool active)
        {
            yield return new WaitForSeconds(0.1f);
            notActiveScripts = active;
        }
        void NextButtonClick()
        {
            if (notActiveStepsOrder || notActiveScripts)
                return;
            ListInstructionsManager.instance.PalyNextInstruction();
            if (XAPISender.instance)
            {
                XAPISender.instance.SendLRSEvent("Next Button pressed", ID.pressed, string.Empty);
            }
        }
        void PrevButtonClick()
        {
            // Back is also refused while the Timer is running; Next has no such check.
            if (Timer.instance.timerIsRunning)
            {
                return;
            }
            if (notActiveStepsOrder || notActiveScripts)
            {
                return;
            }
            ListInstructionsManager.instance.PrevInstruction();
            if (XAPISender.instance)
            {
                XAPISender.instance.SendLRSEvent("Back Button pressed", ID.pressed, string.Empty);
            }
        }
        public void SetElements()
        {
            // Example with instructionsLength 5: index 0 hides Back and shows Next, and index 4
            // shows Back and hides Next. A length of 1 hides both.
            if(ListInstructionsManager.instance.currentIndex == 0)
                prevbutton.gameObject.SetActive(false);
            else
                prevbutton.gameObject.SetActive(true);
            if (ListInstructionsManager.instance.currentIndex == ListInstructionsManager.instance.instructionsLength -1)
                nextbutton.gameObject.SetActive(false);
            else
            {
                if (nextbutton)
                    nextbutton.gameObject.SetActive(true);
            }
        }
    }
}
