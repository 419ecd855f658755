/*
 * When the close button is clicked, counts the DropDownItem entries whose completed flag is set.
 * Only when every entry is done does it re-enable step switching and complete stepIndex. An empty
 * array counts as all done, since 0 equals 0.
 */
using System.Security.Principal;
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace Identifying_Rock_Forming_minerals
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
            int completedItem = 0;
            foreach (var f in dropDownFields)
            {
                if (f.completed)
                {
                    completedItem++;
                }
            }

            if (completedItem == dropDownFields.Length)
            {
                // Unity's bool check on objects makes a missing or destroyed manager skip this
                // call, but the step is still completed.
                if (EventsManager.instance)
                {
                    EventsManager.instance.EnableSwitchStepsOrder();
                }


                StepsOrderTemplate.instance.SetStepCompleted(stepIndex);
            }
        }
    }
}
