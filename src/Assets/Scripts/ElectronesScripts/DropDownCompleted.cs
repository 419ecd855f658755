/*
 * When the close button is clicked, checks whether every DropDownItem in dropDownFields is marked
 * completed. If all are, it sets isDone, which TypeDropDown reads, and fires onComplete.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
namespace Electrones
{
    public class DropDownCompleted : MonoBehaviour
    {
        public DropDownItem[] dropDownFields; 
        public UnityEngine.UI.Button closeButton;
        public int stepIndex;
        public bool isDone;
        public UnityEvent onComplete;
        // Start is called before the first frame update
        void Start()
        {
            closeButton.onClick.AddListener(AllCompleted);
        }

        public void AllCompleted()
        {
            int counter = 0;
            foreach(DropDownItem item in dropDownFields)
            {
                if(item.completed)
                {
                    counter = counter + 1;
                }
            }

            // An empty array gives 0 == 0, so it counts as done on the first click. Each later
            // successful click fires onComplete again.
            if(counter == dropDownFields.Length)
            {
                isDone = true;
                onComplete.Invoke();
            }
        }

    }
}
