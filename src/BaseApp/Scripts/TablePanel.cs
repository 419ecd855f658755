/*
 * Closing the table panel completes the step only when the instruction index is 6 and every
 * pipette object's most recently reached rule is marked completed.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Template;
using Pippet;

namespace DetectingOfProtein
{
    public class TablePanel : MonoBehaviour
    {
       

        public Button closeButton;

        public EmptyPippetObject[] emptyPippetObject;

        private void Start()
        {
            closeButton.onClick.AddListener(GoNext);
        }

        void GoNext()
        {
            if(ListInstructionsManager.instance.currentIndex == 6)
            {
                if (AllCompleted())
                {
                    StepsOrderManager.instance.SetStepCompleted();
                }
            }
        }

        bool AllCompleted()
        {
            for (int a = 0; a < emptyPippetObject.Length; a++)
            {
                // A currrentIndex of 0 means no rule has been reached yet, so the panel counts as
                // incomplete. For example, currrentIndex 2 checks rules[1].
                if(emptyPippetObject[a].currrentIndex - 1 < 0 || emptyPippetObject[a].currrentIndex - 1 > emptyPippetObject.Length)
                {
                    return false;
                }

                if (!emptyPippetObject[a].rules[emptyPippetObject[a].currrentIndex - 1].completed)
                {
                    return false;
                }
            }
            return true;
        }

        
    }
}
