/*
 * Closes a table of dropdown questions for step stepIndex. The close button runs AllCompleted,
 * which counts the fields whose DropDownItem is marked completed. When all of them are, step
 * switching is re-enabled (if an EventsManager exists) and the step is marked complete. Otherwise
 * the robot shows a small alert for 4 seconds and the step stays open.
 */
using UnityEngine;
using Template;
using TMPro;
using UnityEngine.UI;

namespace Element_properties
{
    public class DropDownCompleted : MonoBehaviour
    {
        public DropDownField[] dropDownFields;
        public TMP_Dropdown[] tMP_Dropdowns;
        public Button closeButton;
        public int stepIndex;

        private void Start()
        {
            closeButton.onClick.AddListener(AllCompleted);
        }
        private void OnEnable()
        {
            // Dropdowns are unlocked only when the panel is enabled during its own step; otherwise
            // their interactable state is left as it was.
            if (ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                foreach (TMP_Dropdown item in tMP_Dropdowns)
                {
                    item.interactable = true;
                }
            }
        }

        public void AllCompleted()
        {
            int count = 0;
            foreach (DropDownField item in dropDownFields)
            {
                if (item.correctAnswers.completed)
                {
                    count++;
                }
            }

            // An empty dropDownFields array also passes, since 0 equals 0.
            if (count == dropDownFields.Length)
            {
                if (EventsManager.instance)
                {
                    EventsManager.instance.EnableSwitchStepsOrder();
                }
                StepsOrderTemplate.instance.SetStepCompleted(stepIndex);
            }
            else
            {
                MessageRobot.instance.ShowTextMessageWithSize("AlertTableFields", false, 4f, MessageSize.Samll);
            }
        }
    }
}
