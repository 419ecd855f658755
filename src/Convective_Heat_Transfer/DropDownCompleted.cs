/*
 * When the close button is clicked, checks whether every DropDownItem in dropDownFields is marked
 * completed. If so, it enables step switching when an EventsManager exists and marks stepIndex
 * complete.
 */
using UnityEngine;
using UnityEngine.UI;
using Template;
namespace convective_heat_transfer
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
            int temp = 0;
            foreach (var item in dropDownFields)
            {
                if (item.completed)
                    temp++;
            }

            // An empty dropDownFields array counts as all completed, since a count of 0 equals its
            // length.
            if (temp == dropDownFields.Length)
            {
                if (EventsManager.instance)
                    EventsManager.instance.EnableSwitchStepsOrder();

                StepsOrderTemplate.instance.SetStepCompleted(stepIndex);
            }
        }

    }
}
