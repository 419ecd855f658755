/*
 * Waits for two validations, the group of input fields and the single field, in either order. When
 * both have reported done, it marks activeObject as done so that it stops responding to step
 * changes, and then invokes done.
 */
using Validate;
using UnityEngine;
using UnityEngine.Events;
namespace HowDoesTheCandleChange543
{
    public class TableEvent : MonoBehaviour
    {

        public ValidateInputField validateInputField;
        public ValidateForGroupInputField validateForGroupInputField;
        public ActiveObject activeObject;
        public UnityEvent done;
        bool firstDone, secoundDone;
        void Start()
        {
            validateForGroupInputField.allDone.AddListener(() =>
            {
                firstDone = true;
                NextStep();
            });
            validateInputField.done.AddListener(() =>
            {
                secoundDone = true;
                NextStep();
            });
        }

        void NextStep()
        {
            // Each listener sets its flag first, so whichever validation finishes second triggers
            // this; any later report invokes done again.
            if (firstDone && secoundDone)
            {
                activeObject.IsDone = true;
                done.Invoke();
            }
        }
    }
}
