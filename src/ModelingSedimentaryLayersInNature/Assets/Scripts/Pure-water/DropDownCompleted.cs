/*
 * When the close button is pressed, this completes step stepIndex and raises onComplete, but only
 * if every DropDownItem is marked completed. Step switching is re-enabled first. An empty
 * dropDownFields array counts as all completed, since 0 equals its length.
 */
using Template;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace PureWater
{
    public class DropDownCompleted : MonoBehaviour
    {
        public DropDownItem[] dropDownFields;
        public Button closeButton;
        public int stepIndex;
        public UnityEvent onComplete;

        private void Start()
        {
            closeButton.onClick.AddListener(AllCompleted);
        }

        public void AllCompleted()
        {
            int count = 0;
            foreach(var item in dropDownFields)
            {
                if (item.completed)
                {
                    count++;
                }
            }
            if(count == dropDownFields.Length)
            {
                if (EventsManager.instance)
                {
                    EventsManager.instance.EnableSwitchStepsOrder();
                }
                StepsOrderManager.instance.SetStepCompleted(stepIndex);
                onComplete.Invoke();
            }
        }
    }
}
