/*
 * When the close button is clicked, checks that every dropdown has been answered correctly while
 * the current instruction is stepIndex. If so, it enables step switching, marks the instruction
 * complete and shows the go-next message.
 */
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace DetectionOfStarch
{
    public class DropDownCompleted : MonoBehaviour
    {
        public DropDownField[] dropDownFields;
        public Button closeButton;
        public int stepIndex;
        // Start is called before the first frame update
        void Start()
        {
            closeButton.onClick.AddListener(AllCompleted);
        }

      
        public void AllCompleted()
        {
            int numberDone = 0;
            foreach (DropDownField d in dropDownFields)
            {
                // Completion is read from the DropDownItem on the same object as each field.
                // DropDownField sets it.
                if(d.GetComponent<DropDownItem>().completed)
                {
                    numberDone++;
                }
            }

            // With an empty array, numberDone is 0 and equals the length, so only the step check
            // applies.
            if (numberDone == dropDownFields.Length && ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                // EventsManager may be absent. In that case switching is left as is, but the step
                // is still completed.
                if(EventsManager.instance)
                {
                    EventsManager.instance.EnableSwitchStepsOrder();
                }
                
                ListInstructionsManager.instance.SetComplete();
                MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext");
            }
        }
       
    }
}
