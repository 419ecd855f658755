/*
 * Completes step 6 and fires onDone once every rule on the pipette object reports completed.
 */
using Pippet;
using UnityEngine;
using UnityEngine.Events;
using Template;
namespace PurificationOfWater_JO_254
{
    public class StepCompleted : MonoBehaviour
    {
        public EmptyPippetObject emptyPippetObject;
        public UnityEvent onDone;
        public void GoNext()
        {
            int count = 0;
            for (int i = 0; i < emptyPippetObject.rules.Length; i++)
            {
                if (emptyPippetObject.rules[i].completed)
                {
                    count++;
                }
                // The check sits inside the loop but can only pass on the last pass, when all
                // rules are completed. An empty rules array never runs the loop, so the step is
                // not completed.
                if (count == emptyPippetObject.rules.Length)
                {
                    StepsOrderTemplate.instance.SetStepCompleted(6);
                    onDone.Invoke();
                }
            }
        }
    }
}
