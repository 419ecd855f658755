/*
 * Drives one dough's rising effect from the shared Timer. When the timer starts, the dough
 * appears, either at once or once fewer than 540 seconds remain, and its fill grows by value. When
 * the timer ends, timeEnd is set and ExperimentManager checks whether every dough is done. The
 * speed button sets the timer's quickTime to 12 and this fill's speed to updateSpeed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
namespace YeastGrowth_DORDEREN_16
{
    public class YeastDough : MonoBehaviour
    {
        public Button speedTimerBtn;
        public Button zoomInButton;
        public Button zoomOutButton;
        public GameObject dough;
        public Template.FillingSolotion fillingSolotion;
        public Template.CameraFucosOnObject cameraFucos;

        public UnityEvent timerEndEvent;
        public int value;
        public bool timeEnd;
        public bool waitMinute;
        public float updateSpeed;

        private bool oneTime;
        void Start()
        {
            // Timer.instance must exist by Start, because the listeners are added here.
            Template.Timer.instance.startTimer.AddListener (() => { StartCoroutine(StartEffect()); });
            Template.Timer.instance.endTime.AddListener(EndEffect);
            speedTimerBtn.onClick.AddListener(SpeedUpTimer);

        }

        private IEnumerator StartEffect()
        {
            if (waitMinute)
            {
                // WaitUntil checks once per frame, so how long this takes depends on how fast the
                // timer runs.
                yield return new WaitUntil(() => { return Template.Timer.instance.timeRemaining < 540; });
                dough.SetActive(true);
            }
            else
                dough.SetActive(true);

            // The fill grows after the dough appears, in both branches.
            fillingSolotion.Increase(value);

        }
        public void SpeedUpTimer()
        {
            Template.Timer.instance.quickTime = 12;
            fillingSolotion.fillingSpeed = updateSpeed;
        }

        private  void EndEffect()
        {
            timeEnd = true;
            ExperimentManager.instance.DoughComplete();
        }
    }
}
