/*
 * When the close button is pressed, completes stepIndex once every listed drop-down item is marked
 * completed.
 */
using UnityEngine;
using UnityEngine.UI;
using Template;

namespace Iron_Rusting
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
            int index = 0;
            foreach (DropDownItem d in dropDownFields)
            {
                if (d.completed)
                {
                    index++;
                }

            }
            // An empty dropDownFields array also passes, since 0 equals its length. Step switching
            // is enabled only if an EventsManager exists.
            if (index == dropDownFields.Length)
            {
                if (EventsManager.instance)
                {
                    EventsManager.instance.EnableSwitchStepsOrder();
                }

                StepsOrderTemplate.instance.SetStepCompleted(stepIndex);
            }
        }
    }
}
