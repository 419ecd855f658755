/*
 * Checks the results table when its close button is pressed. In instruction 5 it completes step 5
 * if the single dropdown was answered correctly. In instruction 6 it completes step 6 only when
 * every other-metal dropdown is completed; it then has ExpManager put out the flame and re-allows
 * step switching.
 */
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
namespace VariationMetals
{
    public class TablePanel : MonoBehaviour
    {
        //variable 
        [SerializeField] DropDownField[] otherMetls;
        [SerializeField] DropDownField dropDown;
        [SerializeField] Button closeButton;
        [SerializeField] ExpManager exp;

        private void Awake()
        {
            closeButton.onClick.AddListener(GoNextStep);
        }

        void GoNextStep()
        {
            // Example: three fields with two completed leave complate at 2, so nothing happens. An
            // empty otherMetls array counts as all completed.
            int complate = 0;
            if (ListInstructionsManager.instance.currentIndex == 5 && dropDown.correctAnswers.completed)
            {
                StepsOrderManager.instance.SetStepCompleted(5);
            }
            if (ListInstructionsManager.instance.currentIndex == 6)
            {
                foreach (var metals in otherMetls)
                {
                    if (metals.correctAnswers.completed)
                    {
                        complate++;
                    }
                }
                if (complate == otherMetls.Length)
                {
                    StepsOrderManager.instance.SetStepCompleted(6);
                    exp.AllSaltsDone();
                    if (EventsManager.instance)
                        EventsManager.instance.EnableSwitchStepsOrder();
                }
            }
        }
    }
}
