/*
 * Once the attached FixObject reports the object fixed, it raises the fill level and waits
 * waitTime seconds of unpaused time. It then lowers the level, lets the object be dragged and
 * repositioned again, and completes stepIndex. Pausing stops the countdown, and resuming restarts
 * it with the time that was left, through the EventsManager pause and resume events.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Template;
using UnityEngine.Events;


namespace propertiesCathodeRays216
{
    public class EventMagnatic : MonoBehaviour
    {
        RepostionObject repostionObject;
        DragGameObject dragGameObject;

        FixObject fixObject;

        public FillingSolotion fillingSolotion;
        public Quaternion rotateTo;
        public int stepIndex;
        public float downFilling;
        public float waitTime;
        private float invincibleTimeLeft;
        private float timeBeforPause;
        bool cortineIsPlay;

        void Start()
        {
            EventsManager.psuseExp += StopCortine;
            EventsManager.resumExp += PlayCortine;
        }

        private void OnDestroy()
        {
            EventsManager.psuseExp -= StopCortine;
            EventsManager.resumExp -= PlayCortine;
        }

        void PlayCortine()
        {
            // cortineIsPlay is still true after a pause, so only an interrupted countdown is
            // restarted; the restart calls Increase and DisableSwitchStepsOrder again.
            if (cortineIsPlay)
            {
                StartCoroutine(GoChangeLight());
            }
        }

        void StopCortine()
        {
            StopAllCoroutines();
        }

        void Awake()
        {
            repostionObject = GetComponent<RepostionObject>();
            dragGameObject = GetComponent<DragGameObject>();
            fixObject = GetComponent<FixObject>();

            fixObject.objectFixedEvent.AddListener(() => ChangeLight());
        }

        void ChangeLight()
        {
            timeBeforPause = waitTime;
            StartCoroutine(GoChangeLight());

        }
        IEnumerator GoChangeLight()
        {
            cortineIsPlay = true;

            if(timeBeforPause > 0)
            {
                if (EventsManager.instance)
                {
                    EventsManager.instance.DisableSwitchStepsOrder();
                }
                yield return new WaitForSeconds(0.001f);
                fillingSolotion.Increase(downFilling);
                invincibleTimeLeft = timeBeforPause;
                while (invincibleTimeLeft > 0)
                {
                    // Saves the remaining time on each pass so a resume continues from it; for
                    // example, waitTime 5 paused after 2 seconds resumes with about 3 seconds.
                    timeBeforPause = invincibleTimeLeft;
                    // Inside the loop the value is above zero, so this condition is already true
                    // when the wait starts.
                    yield return new WaitUntil(() => invincibleTimeLeft != 0);
                    invincibleTimeLeft -= Time.deltaTime;
                }
                fillingSolotion.Decrease(0);
                repostionObject.enabled = true;
                dragGameObject.blockDrag = false;
                StepsOrderTemplate.instance.SetStepCompleted(stepIndex);
                cortineIsPlay = false;
            }




        }
    }



}
