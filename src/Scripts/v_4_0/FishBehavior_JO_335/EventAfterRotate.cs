/*
 * Runs two timed fish reactions, one for food and one for the speed step. Each starts by blocking
 * step switching, setting the eat trigger and sending FishMove to a named route; the food reaction
 * also disables StaticRuleManager and fills the food mesh. After its wait, which counts down per
 * frame and restarts through the shared pause and resume events, each sends the fish back to the
 * ground route and completes its own step index. cortineIsPlay and cortineIsPlay1 tell a fresh
 * start from a resume, so the start-up actions run only once.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using Template;
using StaticNotifyRule;

namespace FishBehaviorJO335
{
    public class EventAfterRotate : MonoBehaviour
    {
        public int stepIndexFood;
        public int stepIndexSpeed;
        public Animator fishAnimator;
        public string speedTrigger;
        public string eatTrigger;
        public string backTrigger;
        public FishMove fish;
        public string speedMoveName;
        public string eatMoveName;
        public string groundMoveName;
        public FillingSolotion foodFilling;
        public float waitTimeSpeed;
        public float waitTimeFood;
        /// <summary>
        /// Countdown used by both waits.
        /// </summary>
        private float invincibleTimeLeft;
        private float timeBeforPause;
        /// <summary>
        /// Remaining speed wait, saved each frame in the same way timeBeforPause holds the food
        /// wait.
        /// </summary>
        private float timeBeforPause1;
        private bool cortineIsPlay;
        private bool cortineIsPlay1;

        private void Start()
        {
            EventsManager.psuseExp += StopCortine;
            EventsManager.resumExp += PlayCortine;
            
            timeBeforPause = waitTimeFood;
            timeBeforPause1 = waitTimeSpeed;
        }

        private void OnDestroy()
        {
            EventsManager.psuseExp -= StopCortine;
            EventsManager.resumExp -= PlayCortine;
        }

        public void GoStartFood()
        {
            StartCoroutine(StartFood());
        }

        /// <summary>
        /// Restarts whichever wait was active at the pause; both restart if both were active.
        /// </summary>
        private void PlayCortine()
        {
            if (cortineIsPlay)
            {
                StartCoroutine(StartFood());
            }
            if (cortineIsPlay1)
            {
                StartCoroutine(StartWooden());
            }
        }

        private void StopCortine()
        {
            // Stops both waits at once; their flags stay true, so PlayCortine can resume them.
            StopAllCoroutines();
        }

        private IEnumerator StartFood()
        {
            // On resume cortineIsPlay is already true, so the eat trigger, route change and fill
            // are not applied again.
            if (!cortineIsPlay)
            {
                if (EventsManager.instance)
                {
                    EventsManager.instance.DisableSwitchStepsOrder();
                }
                // Disabled during feeding and enabled again when the wait ends.
                StaticRuleManager.instance.enabled = false;

                fishAnimator.SetTrigger(eatTrigger);
                fish.GoTo(eatMoveName);
                // Passes 80 to the food filling before its mesh object is shown.
                foodFilling.Increase(80);
                foodFilling.fillSolotion.gameObject.SetActive(true);
            }

            cortineIsPlay = true;


            if (timeBeforPause > 0)
            {
                invincibleTimeLeft = timeBeforPause;
                while (invincibleTimeLeft > 0)
                {
                    timeBeforPause = invincibleTimeLeft;

                    // The condition holds inside the loop, so this only yields; each pass
                    // subtracts Time.deltaTime.
                    yield return new WaitUntil(() => invincibleTimeLeft != 0);

                    invincibleTimeLeft -= Time.deltaTime;
                }

                fishAnimator.SetTrigger(backTrigger);
                fish.GoTo(groundMoveName);
                StaticRuleManager.instance.enabled = true;

                // Reached only when the saved time was positive, so a zero waitTimeFood skips the
                // return to ground and the step completion.
                StepsOrderTemplate.instance.SetStepCompleted(stepIndexFood);
            }

            cortineIsPlay = false;
        }

        public void GoStartWooden()
        {
            StartCoroutine(StartWooden());
        }

        private IEnumerator StartWooden()
        {
            // Same fresh-start check as StartFood, without disabling StaticRuleManager or filling
            // food.
            if (!cortineIsPlay1)
            {
                if (EventsManager.instance)
                {
                    EventsManager.instance.DisableSwitchStepsOrder();
                }

                fishAnimator.SetTrigger(eatTrigger);
                fish.GoTo(speedMoveName);
            }

            cortineIsPlay1 = true;

            if (timeBeforPause1 > 0)
            {
                invincibleTimeLeft = timeBeforPause1;
                while (invincibleTimeLeft > 0)
                {
                    timeBeforPause1 = invincibleTimeLeft;

                    yield return new WaitUntil(() => invincibleTimeLeft != 0);

                    invincibleTimeLeft -= Time.deltaTime;
                }

                fishAnimator.SetTrigger(backTrigger);
                fish.GoTo(groundMoveName);

                // Completes stepIndexSpeed, which is separate from the food step.
                StepsOrderTemplate.instance.SetStepCompleted(stepIndexSpeed);
            }

            cortineIsPlay1 = false;
        }
    }
}
