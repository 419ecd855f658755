/*
 * While the instruction index equals ruleIndex and the shared timer runs, invokes one of two
 * events on each frame that the remaining time is within (0, time]. It invokes timeAfterQuick if
 * the quick timer is active and timeBeforeQuick otherwise. If the index already matches at Start,
 * the timer's end also raises timeOut.
 */
using Template;
using UnityEngine;
using UnityEngine.Events;

namespace OxidationReductionReaction_DORDEREN_17
{
    public class BeakerBubble : MonoBehaviour
    {
        /// <summary>
        /// ruleIndex is a float compared with the integer instruction index; it defaults to 10.
        /// </summary>
        [SerializeField] private float time, ruleIndex = 10;
        [SerializeField] private GameObject timeQuick;
        [SerializeField] private Animator animatorClip;
        [SerializeField] private UnityEvent timeBeforeQuick,timeAfterQuick,timeOut;

        QuickTimer quickButton;


        private void Start()
        {
            quickButton = timeQuick.GetComponent<QuickTimer>();

            if (ruleIndex == ListInstructionsManager.instance.currentIndex)
            {
                // The listener is added only at Start and is never removed.
                Timer.instance.endTime.AddListener(() =>
                {
                    timeOut.Invoke();
                });
            }
        }
        public void Update()
        {
            if (ruleIndex == ListInstructionsManager.instance.currentIndex)
            {
                if (Timer.instance.timerIsRunning)
                {
                    // The events repeat every frame inside the window rather than firing once:
                    // with time 5, they run from 5 s remaining down to just above 0.
                    if (Timer.instance.timeRemaining <= time && Timer.instance.timeRemaining > 0)
                    {

                        if (quickButton.timerIsQuick)
                        {
                            timeAfterQuick.Invoke();
                        }
                        else
                        {
                            timeBeforeQuick.Invoke();
                        }
                        
                    }
                }
            }
        }

        public void EndLooping()
        {
            // Sets the animator's EndLoop parameter to true.
            animatorClip.SetBool("EndLoop", true);
        }
    }
}
