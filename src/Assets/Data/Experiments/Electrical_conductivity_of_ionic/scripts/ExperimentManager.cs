/*
 * Tracks how the conductivity circuit is put together. Fix handlers call the counting checks,
 * which look at Checker flags. Once every entry in an array is set, they complete a step, unlock
 * the red clip, or light the bulb. The last check starts CompleteStep, a countdown that survives
 * pausing: the pause event stops all coroutines, and the resume event restarts it with the time
 * left. The two reset methods clear the fix flags and tool locks, and each runs at most once per
 * component lifetime.
 */
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;

namespace Electrical_conductivity_of_ionic
{
    public class ExperimentManager : MonoBehaviour
    {
        public Checker[] carbonFix;
        public Checker[] clipsFix;
        public GameObject[] seconedClipsFix;
        public Checker[] holdersFixed;
        public GameObject[] expTools;
        public GameObject[] resetRotate;
        public GameObject bulb;
        public Material material;
        public Material resetMaterial;
        /// <summary>
        /// Played when the bulb lights at instruction 14; ResetFinelStep stops them.
        /// </summary>
        public ParticleSystem[] particle;
        /// <summary>
        /// One-shot guards for the two resets. Nothing in this class sets them back to false.
        /// </summary>
        bool resetOneShot = false;
        bool resetFinelShot = false;

        /// <summary>
        /// Counts down inside CompleteStep, while timeBeforPause keeps the last value seen so that
        /// a restarted coroutine resumes from there.
        /// </summary>
        float invincibleTimeLeft;
        const float time = 4;
        float timeBeforPause;
        /// <summary>
        /// Stays true if a pause stops CompleteStep partway, which is how PlayCortine knows it must
        /// restart the countdown.
        /// </summary>
        bool cortineIsPlay = false;
        void Start()
        {
            EventsManager.psuseExp += StopCortine;
            EventsManager.resumExp += PlayCortine;
            timeBeforPause = time;
            // Saves the bulb's starting material so ResetFinelStep can put it back after the lit
            // material has been applied.
            resetMaterial = bulb.GetComponent<Renderer>().material;
        }
        /// <summary>
        /// The events are static, so unsubscribing stops them from calling into this component
        /// after it is destroyed.
        /// </summary>
        void OnDestroy()
        {
            EventsManager.psuseExp -= StopCortine;
            EventsManager.resumExp -= PlayCortine;
        }
        /// <summary>
        /// Restarts the countdown only if a pause interrupted it. The new CompleteStep picks up the
        /// remaining timeBeforPause.
        /// </summary>
        void PlayCortine()
        {
            if (cortineIsPlay)
            {
                StartCoroutine(CompleteStep());
            }
        }
        /// <summary>
        /// Stops every coroutine on this component, including CompleteStep, but leaves
        /// cortineIsPlay unchanged.
        /// </summary>
        void StopCortine()
        {
            StopAllCoroutines();
        }
        /// <summary>
        /// Counts carbon Checkers with GraviteFixed set. The count can equal the array length only
        /// on the last pass, when every entry is set, so the step completes at most once per call.
        /// For example, with 2 of 2 fixed, index reaches 2 at i = 1. An empty array completes
        /// nothing.
        /// </summary>
        public void AllCarbonFixed()
        {
            int index = 0;
            for (int i = 0; i < carbonFix.Length; i++)
            {
                if (carbonFix[i].GraviteFixed)
                {
                    index++;
                }

                if (index == carbonFix.Length)
                {
                    StepsOrderTemplate.instance.SetStepCompleted();
                }
            }
        }

        /// <summary>
        /// Same counting as AllCarbonFixed, here over the clip Checkers, and it completes step 4.
        /// </summary>
        public void AllClipsFixed()
        {
            int index = 0;
            for (int i = 0; i < clipsFix.Length; i++)
            {
                if (clipsFix[i].ClipsFixed)
                {
                    index++;
                }

                if (index == clipsFix.Length)
                {
                    StepsOrderTemplate.instance.SetStepCompleted(4);
                }
            }
        }

        /// <summary>
        /// Same count over clipsFix. Instead of completing a step, it makes the first second-clip
        /// object draggable and raised, then shows the attach-red-clip instruction.
        /// </summary>
        public void AllClipFixed()
        {
            int index = 0;
            for (int i = 0; i < clipsFix.Length; i++)
            {
                if (clipsFix[i].ClipsFixed)
                {
                    index++;
                }

                if (index == clipsFix.Length)
                {
                    seconedClipsFix[0].GetComponent<DragGameObject>().BlockDrag = false;
                    seconedClipsFix[0].GetComponent<ObjectHight>().enabled = true;
                    MessageRobot.instance.ShowTextMessageWithSizeEXPType("AlertAttachRedClip", false, 4, MessageSize.Samll, ExpiremntType.Instruction);
                }
            }
        }

        /// <summary>
        /// Same counting over the holder Checkers; it completes the current step.
        /// </summary>
        public void AllHoldersFixed()
        {
            int index = 0;
            for (int i = 0; i < holdersFixed.Length; i++)
            {
                if (holdersFixed[i].HolderFixed)
                {
                    index++;
                }

                if (index == holdersFixed.Length)
                {
                    StepsOrderTemplate.instance.SetStepCompleted();
                }
            }
        }

        /// <summary>
        /// Makes every tool draggable and repositionable again and clears all Checker flags and fix
        /// states, so the circuit can be built again. Entries 2 and 4 of expTools are read on every
        /// pass of the loop, so the array needs at least five entries.
        /// </summary>
        public void ResetAllTools()
        {
            if (!resetOneShot)
            {
                for (int i = 0; i < expTools.Length; i++)
                {
                    if (expTools[i].GetComponent<RepostionObject>())
                    {
                        expTools[i].GetComponent<RepostionObject>().activeRepostion = true;
                    }
                    if (expTools[i].GetComponent<DragGameObject>())
                    {
                        expTools[i].GetComponent<DragGameObject>().blockDrag = false;
                    }
                    if (expTools[i].GetComponent<RotateWhenDrag>())
                    {
                        expTools[i].GetComponent<RotateWhenDrag>().enabled = true;
                    }

                    if (expTools[2].GetComponent<FixObjectV1>() || expTools[4].GetComponent<FixObjectV1>()) // 4 FixObjectV1
                    {
                        expTools[2].GetComponent<FixObjectV1>().fixObjectData[0].isFixed = false;
                        expTools[4].GetComponent<FixObjectV1>().fixObjectData[0].isFixed = false;
                    }
                }
                foreach (Checker item in carbonFix)
                {
                    item.GraviteFixed = false;
                }

                foreach (Checker item in clipsFix)
                {
                    item.ClipsFixed = false;
                }

                foreach (Checker item in holdersFixed)
                {
                    item.HolderFixed = false;
                }

                foreach (GameObject item in seconedClipsFix)
                {
                    // Second-clip objects carry their own Checker, so both of their flags are
                    // cleared.
                    item.GetComponent<Checker>().ClipsFixed = false;
                    item.GetComponent<Checker>().SeconedClipsFixed = false;
                }

                foreach (GameObject item in resetRotate)
                {
                    item.transform.rotation = Quaternion.identity;
                }


                resetOneShot = true;
            }

        }

        /// <summary>
        /// Counts second-clip Checkers with SeconedClipsFixed set. Once all are set, it restarts
        /// the countdown from the full 4 seconds. At instruction 14 it also swaps in the lit bulb
        /// material, clears the picked object and plays every particle system.
        /// </summary>
        public void AllSeconedClipsFixed()
        {
            int index = 0;
            for (int i = 0; i < seconedClipsFix.Length; i++)
            {
                if (seconedClipsFix[i].GetComponent<Checker>().SeconedClipsFixed)
                {
                    index++;
                }

                if (index == seconedClipsFix.Length)
                {
                    // A finished countdown leaves a small positive leftover in timeBeforPause, so
                    // the full time is restored first.
                    timeBeforPause = time;
                    StartCoroutine(CompleteStep());
                    if (ListInstructionsManager.instance.currentIndex == 14)
                    {
                        bulb.GetComponent<Renderer>().material = material;

                        if (EventsManager.instance)
                        {
                            EventsManager.instance.RemovePicked();
                        }
                        foreach (var item in particle)
                        {
                            item.Play();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Waits about timeBeforPause seconds, then completes the instruction, tells the user to go
        /// on and enables step switching. For example, with 4 s and a pause after 2.5 s, about 1.5
        /// s is kept and a resumed run waits only that long.
        /// </summary>
        IEnumerator CompleteStep()
        {
            cortineIsPlay = true;
            if (timeBeforPause > 0)
            {
                invincibleTimeLeft = timeBeforPause;
                while (invincibleTimeLeft > 0)
                {
                    timeBeforPause = invincibleTimeLeft;
                    // The condition holds unless the time left is exactly zero, so this normally
                    // resumes on the next frame before that frame's deltaTime is subtracted.
                    yield return new WaitUntil(() => invincibleTimeLeft != 0);
                    invincibleTimeLeft -= Time.deltaTime;
                }

                ListInstructionsManager.instance.SetComplete();
                MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4);
                if (EventsManager.instance)
                {
                    EventsManager.instance.EnableSwitchStepsOrder();
                }
            }
            // Cleared at the end so that a later resume does not restart a finished countdown.
            cortineIsPlay = false;
        }

        /// <summary>
        /// Does the same restore as ResetAllTools under its own guard, so it still runs once after
        /// ResetAllTools. It also brings back the original bulb material and stops the particles.
        /// </summary>
        public void ResetFinelStep()
        {
            if (!resetFinelShot)
            {
                for (int i = 0; i < expTools.Length; i++)
                {
                    if (expTools[i].GetComponent<RepostionObject>())
                    {
                        expTools[i].GetComponent<RepostionObject>().activeRepostion = true;
                    }
                    if (expTools[i].GetComponent<DragGameObject>())
                    {
                        expTools[i].GetComponent<DragGameObject>().blockDrag = false;
                    }
                    if (expTools[i].GetComponent<RotateWhenDrag>())
                    {
                        expTools[i].GetComponent<RotateWhenDrag>().enabled = true;
                    }

                    if (expTools[2].GetComponent<FixObjectV1>() || expTools[4].GetComponent<FixObjectV1>()) // 4 FixObjectV1
                    {
                        expTools[2].GetComponent<FixObjectV1>().fixObjectData[0].isFixed = false;
                        expTools[4].GetComponent<FixObjectV1>().fixObjectData[0].isFixed = false;
                    }
                }

                foreach (Checker item in carbonFix)
                {
                    item.GraviteFixed = false;
                }

                foreach (Checker item in clipsFix)
                {
                    item.ClipsFixed = false;
                }

                foreach (Checker item in holdersFixed)
                {
                    item.HolderFixed = false;
                }

                foreach (GameObject item in seconedClipsFix)
                {
                    item.GetComponent<Checker>().ClipsFixed = false;
                    item.GetComponent<Checker>().SeconedClipsFixed = false;
                }

                foreach (GameObject item in resetRotate)
                {
                    item.transform.rotation = Quaternion.identity;
                }

                resetFinelShot = true;
                bulb.GetComponent<Renderer>().material = resetMaterial;
                foreach (var item in particle)
                {
                    item.Stop();
                }
            }

        }
    }

}
