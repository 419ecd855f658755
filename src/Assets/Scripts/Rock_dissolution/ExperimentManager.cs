/*
 * Runs a dissolution step. When every ChalkEvent reports FixChalks, it enables the zoom button,
 * tweens the liquid colour and starts an 8-second countdown. The countdown stops on
 * EventsManager's pause event, resumes from the saved remaining time, and then shows both time
 * buttons. Either button completes the instruction, stops the chalk particles, hides the chalk
 * objects and buttons, and enables step switching. ZoomButtonEvent completes the instruction the
 * same way but hides nothing.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;
using UnityEngine.UI;
namespace Rock_dissolution
{
    public class ExperimentManager : MonoBehaviour
    {
        public ChalkEvent[] chalks;
        public GameObject liquid;
        public GameObject[] chalk;
        public Button timeButton;
        public Button timeButtonEN;
        public Template.ZoomButton zoomButton;
        public int timeToChange;
        public Color liquidColor;
        public GameObject liquidAfterColor;
        bool isPlayed = false;
        bool isDone;
        float invincibleTimeLeft;
        /// <summary>
        /// Total countdown in seconds; timeBeforPause starts from this value.
        /// </summary>
        const float time = 8;
        float timeBeforPause;
        bool cortineIsPlay = false;
        void Start()
        {
            Template.EventsManager.psuseExp += StopCortine;
            Template.EventsManager.resumExp += PlayCortine;
            timeBeforPause = time;
            timeButton.onClick.AddListener(ButtonEvent);
            timeButtonEN.onClick.AddListener(ButtonEvent);
        }

        void OnDestroy()
        {
            Template.EventsManager.psuseExp -= StopCortine;
            Template.EventsManager.resumExp -= PlayCortine;
        }
        public void ChalksFixed()
        {
            // count can reach chalks.Length only on the last pass, and isDone keeps the effects to
            // a single run. With no chalks, nothing happens.
            int count = 0;
            for (int i = 0; i < chalks.Length; i++)
            {
                if (chalks[i].FixChalks)
                {
                    count++;
                }
                if (count == chalks.Length)
                {
                    if (!isDone)
                    {
                        zoomButton.active = true;
                        zoomButton.zoomIn.gameObject.SetActive(true);
                        ChangeColor();
                        StartCoroutine(EnableEffect());
                        isDone = true;
                    }
                }
            }
        }
        public void ChangeColor()
        {
            liquid.GetComponent<Renderer>().material.DOColor(liquidColor, timeToChange);
        }
        public void RobotMessage()
        {
            // isPlayed makes this message show at most once.
            if (!isPlayed)
            {
                MessageRobot.instance.ShowTextMessageWithSize("AlertAddanotherChalk", false, 4f, Template.MessageSize.Samll);
                isPlayed = true;
            }
        }
        public void ButtonEvent()
        {
            liquidAfterColor.SetActive(true);
            ListInstructionsManager.instance.SetComplete();
            MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4f);
            for (int i = 0; i < chalks.Length; i++)
            {
                foreach (var ps in chalks[i].particleSystems) ps.Stop();
            }
            foreach (var item in chalk)
            {
                item.SetActive(false);
            }
            timeButton.gameObject.SetActive(false);
            timeButtonEN.gameObject.SetActive(false);
            if (EventsManager.instance)
            {
                EventsManager.instance.EnableSwitchStepsOrder();
            }
        }
        void PlayCortine()
        {
            // After a pause, cortineIsPlay stays true because StopAllCoroutines ends the coroutine
            // before its last line, so only an interrupted countdown resumes.
            if (cortineIsPlay)
                StartCoroutine(EnableEffect());
        }
        void StopCortine()
        {
           
            // Stops every coroutine on this component, including the countdown.
            StopAllCoroutines();
        }
        IEnumerator EnableEffect()
        {
            cortineIsPlay = true;
            if (timeBeforPause > 0)
            {
                invincibleTimeLeft = timeBeforPause;
                // timeBeforPause keeps the time left at the start of each pass. For example, if
                // paused with 3 seconds left, a resume counts down those 3 seconds, not 8.
                while (invincibleTimeLeft > 0)
                {
                    timeBeforPause = invincibleTimeLeft;
                    yield return new WaitUntil(() =>
                          (invincibleTimeLeft != 0));
                    // The loop ends once the remaining time reaches zero or below.
                    invincibleTimeLeft -= Time.deltaTime;
                }
                timeButton.gameObject.SetActive(true);
                timeButtonEN.gameObject.SetActive(true);
            }
            cortineIsPlay = false;
        }

        public void ZoomButtonEvent()
        {
            // Completes the step like ButtonEvent, without stopping particles or hiding objects.
            ListInstructionsManager.instance.SetComplete();
            MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4f);
            if (EventsManager.instance)
            {
                EventsManager.instance.EnableSwitchStepsOrder();
            }
        }
    }
}
