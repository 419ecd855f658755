/*
 * When the close button is clicked, checks whether every DropDownField has its correct answer. If
 * so, it enables step switching when an EventsManager exists, marks stepIndex completed, invokes
 * onComplete and sets isDone, so later clicks do nothing.
 */
using Template;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
namespace Discover_the_colors
{
    public class DropDownCompleted : MonoBehaviour
    {
        public DropDownField[] dropDownFields;
        public Button closeButton;
        public UnityEvent onComplete;
        public int stepIndex;
        public bool isDone;

        void Start()
        {
            closeButton.onClick.AddListener(AllCompleted);
        }

        public void AllCompleted()
        {
          
            int Counter = 0;
            if (!isDone)
            {
                // The small alert is shown once for each field that is still wrong and
                // interactable, so two such fields show it twice in one click. Fields that are no
                // longer interactable are passed over without an alert.
                foreach (DropDownField i in dropDownFields)
                {
                    if (i.correctAnswers.completed)
                    {
                        print("wwwwwwwwwwwwwwwwwwww");
                        Counter++;
                    }
                    else if (!i.correctAnswers.completed && i.dropdown.interactable)
                    {
                        MessageRobot.instance.ShowTextMessageWithSize("AlertTableFields", false, 4, MessageSize.Samll);
                    }
                      

                } 
                if (Counter == dropDownFields.Length)
                {
                    print("hhhhhhhhhhhhhhhh");
                    if (EventsManager.instance)
                    {
                        EventsManager.instance.EnableSwitchStepsOrder();
                    }
                    StepsOrderTemplate.instance.SetStepCompleted(stepIndex);
                    onComplete.Invoke();
                    isDone = true;

                }
            }
           
        }
    }
}
