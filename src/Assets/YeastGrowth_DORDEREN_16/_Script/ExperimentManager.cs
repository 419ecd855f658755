/*
 * Acts as the check point for the yeast experiment's groups of objects. Each public method counts
 * how many entries of one array have their done flag set and acts only when all of them have.
 * Depending on the method, it completes a step, starts the timer panel once, or posts a message.
 * Other scripts reach it through the static instance, which is set in Start, so they must not call
 * it before then.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Template;
using Follow;

namespace YeastGrowth_DORDEREN_16
{
    public class ExperimentManager : MonoBehaviour
    {
        public static ExperimentManager instance;
        public GameObject[] beakers;
        public YeastDough[] dough;
        public PutOnTash[] slice;
        public YeastStep[] yeastSteps;
        public GameObject graduate;
        public TimerStart timerStart;
        private bool oneShoot;
        void Start()
        {
            instance = this;
        }

        public void FillBeakers()
        {
            int counter = 0;
            for (int i = 0; i < beakers.Length; i++)
            {
                if (beakers[i].GetComponent<EmptyGraduate>().completeFill)
                    counter++;
                // counter can reach beakers.Length only on the last pass, so this acts only when
                // every beaker is full; an empty array runs no pass, so nothing happens.
                if (counter == beakers.Length)
                {
                    StepsOrderManager.instance.SetStepCompleted();
                    graduate.GetComponent<RotateToEmpty>().isFill = false;
                }
            }
        }

        public void BeakersReady()
        {
            int counter = 0;
            for (int i = 0; i < yeastSteps.Length; i++)
            {
                if (yeastSteps[i].yeastAdded)
                    counter++;
                if (counter == yeastSteps.Length)
                {
                    // oneShoot keeps the timer panel from starting again when BeakersReady is
                    // called after all the yeast is in.
                    if (!oneShoot)
                    {
                        timerStart.StartTimerPanel();
                        oneShoot = true;
                    }
                }
            }
        }

        public void DoughComplete()
        {
            int counter = 0;
            for (int i = 0; i < dough.Length; i++)
            {
                if (dough[i].timeEnd)
                    counter++;
                // This check has no once-only guard, so each call after all the dough is done
                // repeats the completion and the message.
                if (counter == dough.Length)
                {
                    ListInstructionsManager.instance.SetComplete();
                    MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4);
                }
            }
        }

        public void CompleteDragInTrash()
        {
            int counter = 0;
            for (int i = 0; i < slice.Length; i++)
            {
                if (slice[i].isInTrash)
                    counter++;
                if (counter == slice.Length)
                {
                    // Each call with every slice in the trash starts another delayed completion of
                    // step 22.
                    StartCoroutine(Complete(22));
                }
            }
        }

        IEnumerator Complete(int index)
        {
            yield return new WaitForSeconds(2);
            StepsOrderManager.instance.SetStepCompleted(index);
        }
    }
}
