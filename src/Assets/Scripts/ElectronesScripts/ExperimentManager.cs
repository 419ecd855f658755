/*
 * Singleton that decides when the filling stages are complete by counting flags on two Checker
 * arrays, checkers and checkers2. AllFillWater fires onComplete when every checker reports
 * AllFill, and AllFillHCL does the same for checkers2 with onComplete2. AllHCLMaterilsFill fires
 * onComplete3 when every checkers2 entry has AllMaterilasFill. AllMaterilsFill, once every
 * checkers entry has that flag, marks the instruction list complete, enables step switching and
 * shows the robot's go-next message.
 */
using Template;
using UnityEngine;
using UnityEngine.Events;

namespace Electrones
{
    public class ExperimentManager : MonoBehaviour
    {

        public static ExperimentManager instance;
        public Checker[] checkers;
        public Checker[] checkers2;
        public GameObject[] effects;
        public UnityEvent onComplete;
        public UnityEvent onComplete2;
        public UnityEvent onComplete3;

        private void Awake()
        {
            instance = this;
        }

        // ZN
        public void AllFillWater()
        {
            int counter = 0;
            for (int i = 0; i < checkers.Length; i++)
            {
                if (checkers[i].AllFill)
                {
                    counter += 1;
                }

                // The test sits inside the loop, so it can only pass on the last iteration, after
                // every checker has been counted. With an empty array the loop never runs and
                // nothing fires.
                if (counter == checkers.Length)
                {
                    onComplete.Invoke();
                }

            }
        }

        // HCL
        public void AllFillHCL()
        {
            int counter = 0;
            for (int i = 0; i < checkers2.Length; i++)
            {
                if (checkers2[i].AllFill)
                {
                    counter += 1;
                }

                if (counter == checkers2.Length)
                {
                    onComplete2.Invoke();
                }
            }
        }

        public void AllMaterilsFill()
        {
            int counter = 0;
            for (int i = 0; i < checkers.Length; i++)
            {
                if (checkers[i].AllMaterilasFill)
                {
                    counter += 1;
                }

                if (counter == checkers.Length)
                {

                    ListInstructionsManager.instance.SetComplete();
                    // Guarded because EventsManager.instance can be unset. The instruction list is
                    // still completed and the message still shows.
                    if (EventsManager.instance)
                    {
                        EventsManager.instance.EnableSwitchStepsOrder();
                    }
                    MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4f);
                }
            }
        }

        public void AllHCLMaterilsFill()
        {

            int counter = 0;
            for (int i = 0; i < checkers2.Length; i++)
            {
                if (checkers2[i].AllMaterilasFill)
                {
                    counter += 1;
                }

                // For example, with three checkers2 all filled, the counter reaches 1, 2 and then
                // 3 on the final pass, and onComplete3 fires once.
                if (counter == checkers2.Length)
                {
                    onComplete3.Invoke();
                }
            }
        }

        public void DisableEffects()
        {
            foreach (GameObject effect in effects)
            {
                effect.SetActive(false);
            }
        }
    }
}
