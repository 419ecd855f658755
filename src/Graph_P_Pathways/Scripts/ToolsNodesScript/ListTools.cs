/*
 * Plays a timed sequence of tooltip groups during a tools step. Each DataTools entry's tooltips
 * and Outline highlighters are shown for a per-language duration, then hidden before the next
 * group. Play starts Active after a per-language initial delay. PauseTools stops the coroutines,
 * and RePlay resumes through PlayAt from currentIndex using the saved remaining times and the
 * cortineIsPlay flags. Stop hides every group and fires onStop, finishing the last group fires
 * onEnd, and the static instance is set only while enabled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using cakeslice;
using UnityEngine.Events;


namespace Template 
{
    /// <summary>
    /// One highlighted tool: its tooltip object, its own Outline, and optionally a parent whose
    /// child Outlines are toggled along with it.
    /// </summary>
    [Serializable]
    public class Tool
    {
        public GameObject toolTips;
        public Outline highlighters;
        [Header("optional")]
        public GameObject parentHaveOutlines;
    }

    /// <summary>
    /// A group of tools shown together. timeToPlayNext holds its display duration per language,
    /// indexed by SettingsManager's OtherLanguageIndex.
    /// </summary>
    [Serializable]
    public class DataTools
    {
        public Tool[] tools;

        [Header("Time Language")]
        public float[] timeToPlayNext;

    }
    
    public class ListTools : MonoBehaviour
    {
        public static ListTools instance;

        /// <summary>
        /// Initial delay before the first group, one entry per language index.
        /// </summary>
        public float[] timeToStart;

        [SerializeField]
        private bool pause;


        public DataTools[] dataTools;

        /// <summary>
        /// Time left on the initial delay at the last frame checked. PlayAt resumes from this value
        /// if that delay was interrupted.
        /// </summary>
        private float timeBeforPause;
        /// <summary>
        /// Time left on the current group's display at the last frame checked, used by PlayAt to
        /// resume a group partway through.
        /// </summary>
        private float timeBeforPause1;

        public int currentIndex;

        /// <summary>
        /// True while the initial delay loop runs; cortineIsPlay1 is true while a group's display
        /// wait runs. Both survive StopAllCoroutines, which is how PlayAt knows which wait to
        /// resume.
        /// </summary>
        private bool cortineIsPlay;
        private bool cortineIsPlay1;

        /// <summary>
        /// Set true when Active starts and false when a sequence finishes. PlayAt only replays
        /// groups while it is true, so it marks a sequence that has begun but not ended.
        /// </summary>
        public bool Pause { get => pause ; set => pause = value; }

        private float startTime;

        public UnityEvent onEnd;
        public UnityEvent onStop;

        private bool stop;

        /// <summary>
        /// Shared countdown for whichever wait is running. Each loop copies it into a resume field
        /// before yielding.
        /// </summary>
        float invincibleTimeLeft;

        public float StartTime { get => timeToStart[SettingsManager.instance.OtherLanguageIndex]; }


        private void OnEnable()
        {
           instance = this;
        }
       
        /// <summary>
        /// Stop must run before instance is cleared, because Stop returns early once instance is
        /// null.
        /// </summary>
        private void OnDisable()
        {
            Stop();
            instance = null;
        }

        

        public void Play()
        {
            if (ListInstructionsManager.instance.IsToolsStep) 
            {
                // stop is reset so the outer loop in Active runs again after an earlier Stop or
                // PauseTools.
                stop = false;
                StartCoroutine(Active(0));
            }
                
        }

        public void PauseTools()
        {
            if (ListInstructionsManager.instance.IsToolsStep)
            {
                // Stopping the coroutines freezes the countdown. The resume fields and flags keep
                // their values from the last frame that ran.
                StopAllCoroutines();
                stop = true;

            }
        }

        public void RePlay()
        {
            if (ListInstructionsManager.instance.IsToolsStep)
            {
                // Resumes from the group in currentIndex: PlayAt first finishes any interrupted
                // initial delay, then that group's remaining time.
                StartCoroutine(PlayAt(currentIndex));
            }
         
        }
        public void Stop()
        {
            var TEMP = GetComponent<Outline>();

            if (instance == null) 
            {
                return;
            }
            StopAllCoroutines();

            stop = true;
            // Only tools that have a tooltip object are reset; a tool without toolTips keeps its
            // outline state.
            for (int i = 0; i < dataTools.Length; i++)
            {
                for (int j = 0; j < dataTools[i].tools.Length; j++)
                {
                    if (dataTools[i].tools[j].toolTips)
                    {
                        dataTools[i].tools[j].toolTips.SetActive(false);

                        if (dataTools[i].tools[j].highlighters)
                        {
                            dataTools[i].tools[j].highlighters.eraseRenderer = true;
                        }

                        if (dataTools[i].tools[j].parentHaveOutlines)
                        {
                            foreach (var item2 in dataTools[i].tools[j].parentHaveOutlines.GetComponentsInChildren< Outline>())
                            {
                                item2.eraseRenderer = true;
                            }
                        }
                    }
                }
            }
            onStop.Invoke();
        }
        /// <summary>
        /// Shows or hides one group's tooltips and outlines at once, with no timing. index must be
        /// within dataTools, and, as in Stop, tools without a tooltip object are skipped.
        /// </summary>
        public void ActiveCard(int index, bool active)
        {
            if (instance == null)
            {
                return;
            }
            for (int j = 0; j < dataTools[index].tools.Length; j++)
            {
                if (dataTools[index].tools[j].toolTips)
                {
                    dataTools[index].tools[j].toolTips.SetActive(active);

                    if (dataTools[index].tools[j].highlighters)
                    {
                        dataTools[index].tools[j].highlighters.eraseRenderer = !active;
                    }

                    if (dataTools[index].tools[j].parentHaveOutlines)
                    {
                        foreach (var item2 in dataTools[index].tools[j].parentHaveOutlines.GetComponentsInChildren<Outline>())
                        {
                            item2.eraseRenderer = !active;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// i is the first group to show, and Play passes 0. currentIndex is reset to 0 regardless.
        /// </summary>
        IEnumerator Active(int i)
        {
            Pause = true;
            currentIndex = 0;
            invincibleTimeLeft = 0;

            cortineIsPlay = true;
            invincibleTimeLeft = timeToStart[SettingsManager.instance.OtherLanguageIndex];
            // WaitUntil passes at once while the countdown is nonzero, so each pass takes one
            // frame and subtracts that frame's deltaTime. Example: a 2 s delay at 60 fps takes
            // about 120 frames.
            while (invincibleTimeLeft > 0)
            {
                timeBeforPause = invincibleTimeLeft;
                yield return new WaitUntil(() => invincibleTimeLeft != 0);

                invincibleTimeLeft -= Time.deltaTime;
            }

            cortineIsPlay = false;

            // After the inner loop, i equals dataTools.Length, so the check below sets stop and
            // this outer loop runs only once per Play.
            while (!stop)
            {
                while (i < dataTools.Length)
                {
                    currentIndex = i;

                    for (int j = 0; j < dataTools[i].tools.Length; j++)
                    {
                        dataTools[i].tools[j].toolTips.SetActive(true);

                        if (dataTools[i].tools[j].highlighters)
                        {
                            dataTools[i].tools[j].highlighters.eraseRenderer = false;
                        }

                        if (dataTools[i].tools[j].parentHaveOutlines)
                        {
                            foreach (var item2 in dataTools[i].tools[j].parentHaveOutlines.GetComponentsInChildren<Outline>())
                            {
                                item2.eraseRenderer = false;
                            }
                        }
                    }

                    // Duration for this group in the current language. The group's tooltips stay
                    // visible while it counts down.
                    invincibleTimeLeft = dataTools[i].timeToPlayNext[SettingsManager.instance.OtherLanguageIndex];
                    cortineIsPlay1 = true;

                    while (invincibleTimeLeft > 0)
                    {
                        timeBeforPause1 = invincibleTimeLeft;
                        yield return new WaitUntil(() => invincibleTimeLeft != 0);

                        invincibleTimeLeft -= Time.deltaTime;
                    }

                    cortineIsPlay1 = false;

                    for (int j = 0; j < dataTools[i].tools.Length; j++)
                    {
                        dataTools[i].tools[j].toolTips.SetActive(false);


                        if (dataTools[i].tools[j].highlighters)
                        {
                            dataTools[i].tools[j].highlighters.eraseRenderer = true;
                        }

                        if (dataTools[i].tools[j].parentHaveOutlines)
                        {
                            foreach (var item2 in dataTools[i].tools[j].parentHaveOutlines.GetComponentsInChildren<Outline>())
                            {
                                item2.eraseRenderer = true;
                            }
                        }
                    }


                    i++;
                }

                if (i >= dataTools.Length)
                {
                    stop = true;
                    onEnd.Invoke();
                }


            }

            Pause = false;

        }




        /// <summary>
        /// Resumes a paused sequence at group i. If the initial delay was interrupted, the
        /// remaining timeBeforPause is waited out first. Each group then either continues its saved
        /// time or starts its full duration.
        /// </summary>
        IEnumerator PlayAt(int i)
        {

            if (cortineIsPlay)
            {
                // first we compine actvie time befor pause 
                invincibleTimeLeft = timeBeforPause;

                while (invincibleTimeLeft > 0)
                {

                    timeBeforPause = invincibleTimeLeft;
                    yield return new WaitUntil(() => invincibleTimeLeft != 0);

                    invincibleTimeLeft -= Time.deltaTime;

                }

                

            }
            cortineIsPlay = false;
            // then play tooltip cortiene 
            if (Pause)
            {

                // Groups are replayed only while Pause is true, meaning Active started this
                // sequence and has not finished it.
                while (i < dataTools.Length)
                {
                    currentIndex = i;


                    for (int j = 0; j < dataTools[i].tools.Length; j++)
                    {
                        dataTools[i].tools[j].toolTips.SetActive(true);

                        if (dataTools[i].tools[j].highlighters)
                        {
                            dataTools[i].tools[j].highlighters.eraseRenderer = false;
                        }

                        if (dataTools[i].tools[j].parentHaveOutlines)
                        {
                            foreach (var item2 in dataTools[i].tools[j].parentHaveOutlines.GetComponentsInChildren<Outline>())
                            {
                                item2.eraseRenderer = false;
                            }
                        }
                    }


                    // Example: a 5 s group paused with 2 s left still has cortineIsPlay1 true and
                    // timeBeforPause1 = 2, so it shows for 2 more seconds. Later groups find the
                    // flag cleared and get their full time.
                    if (!cortineIsPlay1)
                    {
                        timeBeforPause1 = dataTools[i].timeToPlayNext[SettingsManager.instance.OtherLanguageIndex];
                        cortineIsPlay1 = true;
                    }

                    invincibleTimeLeft = timeBeforPause1;

                    while (invincibleTimeLeft > 0)
                    {
                        timeBeforPause1 = invincibleTimeLeft;
                        yield return new WaitUntil(() => invincibleTimeLeft != 0);

                        invincibleTimeLeft -= Time.deltaTime;
                    }

                    cortineIsPlay1 = false;


                    for (int j = 0; j < dataTools[i].tools.Length; j++)
                    {
                        dataTools[i].tools[j].toolTips.SetActive(false);


                        if (dataTools[i].tools[j].highlighters)
                        {
                            dataTools[i].tools[j].highlighters.eraseRenderer = true;
                        }

                        if (dataTools[i].tools[j].parentHaveOutlines)
                        {
                            foreach (var item2 in dataTools[i].tools[j].parentHaveOutlines.GetComponentsInChildren<Outline>())
                            {
                                item2.eraseRenderer = true;
                            }
                        }
                    }


                    i++;
                }
            }

            // Ends the sequence as Active does, clearing Pause and firing onEnd. stop is left
            // unchanged here.
            if (i >= dataTools.Length)
            {
                Pause = false;
                onEnd.Invoke();
            }



        }

        void ResetIndex()
        {
            currentIndex = 0;
        }

        [ContextMenu("Testing")]
        public void TestPlayEditor()
        {
            Play();
        }


    }
}
