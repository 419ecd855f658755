/*
 * Handles the close button. While instruction 4 or 6 is current, it completes that step once every
 * DropDownField in the matching array has its DropDownItem flagged completed. Before completing,
 * it re-enables step switching through EventsManager when one exists. An empty array counts as all
 * done, because a count of 0 equals a length of 0.
 */
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace Metals_and_nonmetals
{
    public class DropDownCompleted : MonoBehaviour
    {
        public DropDownField[] dropDownFields;
        public DropDownField[] dropDown_Fields;
        public Button closeButton;

        void Start()
        {
            closeButton.onClick.AddListener(AllCompleted);
        }

        public void AllCompleted()
        {
            if(ListInstructionsManager.instance.currentIndex == 4)
            {
                int count = 0;
                foreach (var item in dropDownFields)
                {
                    if(item.correctAnswers.completed)
                    {
                        count++;
                    }
                }

                if(count == dropDownFields.Length)
                {
                    if(EventsManager.instance)
                        EventsManager.instance.EnableSwitchStepsOrder();
                    StepsOrderTemplate.instance.SetStepCompleted(4);
                }
            }

            if(ListInstructionsManager.instance.currentIndex == 6)
            {
                int count = 0;
                foreach (var item in dropDown_Fields)
                {
                    if(item.correctAnswers.completed)
                    {
                        count++;
                    }
                }
                if(count == dropDown_Fields.Length)
                {
                    if(EventsManager.instance)
                        EventsManager.instance.EnableSwitchStepsOrder();
                    StepsOrderTemplate.instance.SetStepCompleted(6);
                }
            }
        
            
        }
    }

}
