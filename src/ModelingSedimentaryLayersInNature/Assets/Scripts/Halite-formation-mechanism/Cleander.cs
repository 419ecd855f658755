/*
 * Plays a timed sequence of day images and salt objects, on instruction step 9 only. StartEffect
 * runs once: it fades the residue colour, calls Decrease(46) on the beaker, and launches
 * CountDays. CountDays waits out an initial delay and then shows one image per wait until index 7
 * completes the step. The static EventsManager pause event stops all coroutines, and the resume
 * event restarts CountDays. CountDays continues from the stored image index and the stored
 * remaining wait times.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace Halite_formation_mechanism
{
    public class Cleander : MonoBehaviour
    {
        public SaltEffect salt;
        public GameObject saltBase;
        public GameObject saltRaseb;
        public FillingSolotion beakerFill;
        public CameraFucosOnObject cameraFucosOn;

        /// <summary>
        /// These are the full lengths in seconds of the initial wait, the wait at index 7 and the
        /// wait after each other image. The matching timeBeforPause fields hold what is left of
        /// each, so a restarted coroutine resumes instead of starting over.
        /// </summary>
        float time = 4f;
        float time1 = 8f;
        float time2 = 5;
        int currentIndex = 1;
        public Image[] images;
        public Color color;
        bool playedCalender;
        bool callOneTime;
        bool OneTime;

        float invincibleTimeLeft;

        float timeBeforPause;
        float timeBeforPause1;
        float timeBeforPause2;
        bool cortineIsPlay;

        private void Awake()
        {
            timeBeforPause = time;
            timeBeforPause1 = time1;
            timeBeforPause2 = time2;
            EventsManager.psuseExp += StopCortine;
            EventsManager.resumExp += PlayCortine;
        }
        private void OnDestroy()
        {
            EventsManager.psuseExp -= StopCortine;
            EventsManager.resumExp -= PlayCortine;

        }
        private void OnEnable()
        {
  
                // callOneTime stops a re-enable from restarting the effect, and StartEffect also
                // guards itself with playedCalender.
                if (ListInstructionsManager.instance.currentIndex == 9 && !callOneTime)
                {
                    if (EventsManager.instance)
                    {
                        EventsManager.instance.DisableSwitchStepsOrder1();
                    }
                    StartEffect();
                    callOneTime = true;
                }    
        }

        public void StartEffect()
        {
            if (ListInstructionsManager.instance.currentIndex != 9 || playedCalender)
            {
                return;
            }
            playedCalender = true;
            saltRaseb.SetActive(true);
            saltRaseb.GetComponent<Renderer>().material.DOColor(color, 50);
            images[0].enabled = true;
            salt.saltObjects[0].SetActive(true);
            beakerFill.fillingSpeed = 0.5f;
            beakerFill.Decrease(46);
            OneTime = true;
            print(timeBeforPause);
            StartCoroutine(CountDays());
        }

        void PlayCortine()
        {
            // StopCortine interrupts the coroutine before its final line runs, so cortineIsPlay
            // stays true. This method therefore restarts only a sequence that was cut off.
            if (cortineIsPlay)
            {
                StartCoroutine(CountDays());
            }
        }

        void StopCortine()
        {
            StopAllCoroutines();
        }

        IEnumerator CountDays()
        {
            cortineIsPlay = true;          
            if (timeBeforPause > 0)
            {
                invincibleTimeLeft = timeBeforPause;
                // Each pass stores the remaining time before subtracting the frame time. After the
                // loop the stored value is the last positive remainder, not zero, so a resumed
                // coroutine re-waits at most that small amount.
                while (invincibleTimeLeft > 0f)
                {
                    timeBeforPause = invincibleTimeLeft;
                    yield return new WaitUntil(() => invincibleTimeLeft != 0);   
                    invincibleTimeLeft -= Time.deltaTime;
                }
            }
            // With the default lengths and no pause, indices 1 to 6 each add a 5 second wait after
            // the 4 second start. Index 7 is therefore reached after 34 seconds, and the step
            // completes 8 seconds later. images needs at least 8 entries for index 7 to run.
            for (int i = currentIndex; i < images.Length; i++)
            {
                // The index is stored so that a resume restarts from this image rather than from
                // 1.
                currentIndex = i;
                if(i == 3)
                {
                    MessageRobot.instance.ShowTextMessageWithSize("AlertAfterThreeDays", false, 4, MessageSize.Samll);
                }
                if (i == 6)
                {
                    saltBase.SetActive(true);
                }
                if (i == 7)
                {
                    salt.saltObjects[7].SetActive(true);
                    MessageRobot.instance.ShowTextMessageWithSize("AlertAfterWeek", false, 4, MessageSize.Samll);
                    if (timeBeforPause1 > 0)
                    {
                        invincibleTimeLeft = timeBeforPause1;
                        while (invincibleTimeLeft > 0f)
                        {
                            timeBeforPause1 = invincibleTimeLeft;
                            yield return new WaitUntil(() => invincibleTimeLeft != 0);
                            invincibleTimeLeft -= Time.deltaTime;
                        }
                    }
                    MessageRobot.instance.ShowTextMessageWithShareDBWithSize("NotifyCanGoNext", false, 4, MessageSize.Samll);
                    ListInstructionsManager.instance.SetComplete();
                    if (EventsManager.instance)
                    {
                        EventsManager.instance.EnableSwitchStepsOrder1();
                    }
                    break;
                }
                if(i > 0)
                images[i - 1].enabled = false;
                images[i].enabled = true;
                salt.saltObjects[i].SetActive(true);
                if (timeBeforPause2 > 0)
                {
                    invincibleTimeLeft = timeBeforPause2;
                    while (invincibleTimeLeft > 0f)
                    {
                        timeBeforPause2 = invincibleTimeLeft;
                        yield return new WaitUntil(() => invincibleTimeLeft != 0);
                        invincibleTimeLeft -= Time.deltaTime;
                    }
                }
                // Both remainders are refilled only after a full wait, so the next image starts
                // with complete lengths.
                timeBeforPause1 = time1;
                timeBeforPause2 = time2;
            }
            cortineIsPlay = false;
        }
        bool displayed = false;
        private void OnDisable()
        {
            displayed = true;
        }
    }

}
