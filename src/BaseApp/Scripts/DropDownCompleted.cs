/*
 * When the close button is clicked, it re-enables step switching and completes step stepIndex, but
 * only if every dropdown item is marked completed.
 */
using UnityEngine;
using UnityEngine.UI;
using Template;

namespace DetectingOfProtein
{
    public class DropDownCompleted : MonoBehaviour
    {
        public DropDownItem[] dropDownFields;

        public Button closeButton;

        public int stepIndex;

        private void Start()
        {
            closeButton.onClick.AddListener(AllCompleted);
        }

        public void AllCompleted()
        {
            int count = 0;
            foreach (DropDownItem a in dropDownFields)
            {
                if (a.completed)
                {
                    count++;
                }
            }
            // Example: 3 fields with 2 completed gives 2 against 3, so nothing happens. An empty
            // array passes at once.
            if (count == dropDownFields.Length)
            {
                if(EventsManager.instance)
                    EventsManager.instance.EnableSwitchStepsOrder();

                StepsOrderManager.instance.SetStepCompleted(stepIndex);
            }
        }
    }
}
