/*
 * Completes a table step when its close button is pressed and every dropdown in the table has been
 * answered correctly.
 */
using Template;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Thermal_conductivity
{
    public class TablePanel : MonoBehaviour
    {
        [SerializeField] DropDownField[] dropDowns;
        [SerializeField] UnityEvent onComplete;
        [SerializeField] Button closeButton;
        [SerializeField] int stepIndex;
        void Awake()
        {
            closeButton.onClick.AddListener(GoNextStep);
        }
        void GoNextStep()
        {
            // Counts the completed dropdowns, but only while the current instruction index equals
            // stepIndex.
            int i = 0;
            if (ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                foreach (DropDownField dropDown in dropDowns)
                {
                    if (dropDown.correctAnswers.completed)
                    {
                        i++;
                    }
                }
                // With an empty array the count is 0 and equals the length, so the step completes.
                // Otherwise closing with unanswered dropdowns does nothing.
                if (i == dropDowns.Length)
                {
                    StepsOrderTemplate.instance.SetStepCompleted(stepIndex);
                    onComplete.Invoke();
                }
            }
        }

    }
}
