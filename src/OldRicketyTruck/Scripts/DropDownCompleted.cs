/*
 * When the close button is clicked, counts the dropdown items marked completed. If all are, it
 * re-enables step switching through EventsManager when one exists and completes the configured
 * step.
 */
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace OldRicketyTruck
{
    public class DropDownCompleted : MonoBehaviour
    {
        public DropDownItem[] dropDownFields;
        public Button closeButton;
        public int stepIndex;

        void Start()
        {
            closeButton.onClick.AddListener(AllCompleted);
        }

        public void AllCompleted()
        {
            int correctAnswers = 0;
            foreach (var field in dropDownFields)
            {
                if (field.completed)
                {
                    correctAnswers++;
                }
            }

            // An empty dropDownFields array gives 0 == 0 and completes at once.
            if (correctAnswers == dropDownFields.Length)
            {
                if (EventsManager.instance)
                {
                    EventsManager.instance.EnableSwitchStepsOrder();
                }

                StepsOrderManager.instance.SetStepCompleted(stepIndex);
            }
        }
    }
}
