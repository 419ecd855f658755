/*
 * When the close button is pressed, checks that every dropdown item is completed. If so, it
 * re-enables step switching and completes stepIndex; otherwise the press does nothing. With no
 * items the count check passes at once.
 */
using UnityEngine;
using UnityEngine.UI;


namespace Water_Solvent_20_Plis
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
            int count = 0;
            foreach (var item in dropDownFields)
            {
                if (item.completed)
                {
                    count++;
                }
            }
            if (count == dropDownFields.Length)
            {
                // The null check allows scenes that have no EventsManager.
                if (Template.EventsManager.instance)
                {
                    Template.EventsManager.instance.EnableSwitchStepsOrder();
                }
                StepsOrderManager.instance.SetStepCompleted(stepIndex);
            }
        }
    }
}
