/*
 * Rotates the object by one of several stored Euler rates, chosen by Index and scaled by Speed,
 * while ShouldRotate is true. StartAfter and Stop switch the flag after a delay and fire a
 * UnityEvent. Around each wait they disable and then re-enable step switching on EventsManager
 * when it exists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace Template
{
    public class RotateObjectMultiTime : MonoBehaviour
    {
        public bool shouldRotate;
        public bool ShouldRotate
        {
            get { return shouldRotate; }
            set { shouldRotate = value; }
        }

        public float TimeToEnd
        {
            get { return timeToEnd; }
            set { timeToEnd = value; }
        }

        public float TimeToStart
        {
            get { return timeToStart; }
            set { timeToStart = value; }
        }


        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        public float Speed
        {
            get { return speed; }
            set { speed = value; }
        }

        public Vector3[] rotation;
        public float timeToEnd;
        public float timeToStart;
        /// <summary>
        /// index is private, so it changes only through Index. It starts at 0 and must stay within
        /// the bounds of rotation for Update and SetRotation.
        /// </summary>
        private int index;
        public float speed;

        public UnityEvent afterStartRotate;
        public UnityEvent afterEndRotate;

        public void Stop()
        {
            StartCoroutine(StopRotate());
        }

        public void StartAfter(float time)
        {
            timeToStart = time;
            StartCoroutine(StartRotate());
        }

        /// <summary>
        /// Uses the Order1 pair of EventsManager calls, while StartRotate uses the other pair. Each
        /// pair wraps the wait, so step switching is blocked until the flag changes.
        /// </summary>
        IEnumerator StopRotate()
        {
            if(EventsManager.instance)
            {
                EventsManager.instance.DisableSwitchStepsOrder1();
            }
            yield return new WaitForSeconds(timeToEnd);
            ShouldRotate = false;
            afterEndRotate.Invoke();
            if (EventsManager.instance)
            {
                EventsManager.instance.EnableSwitchStepsOrder1();
            } 
        }

        IEnumerator StartRotate()
        {
            if (EventsManager.instance)
            {
                EventsManager.instance.DisableSwitchStepsOrder();
            }
            yield return new WaitForSeconds(timeToStart);
            ShouldRotate = true;
            afterStartRotate.Invoke();
            if (EventsManager.instance)
            {
                EventsManager.instance.EnableSwitchStepsOrder();
            }
        }

        private void Update()
        {
            if (ShouldRotate)
                transform.Rotate(rotation[index] * Time.deltaTime * Speed);
        }

        [ContextMenu("Set Roatation")]
        public void SetRotation()
        {
            rotation[index] = this.transform.rotation.eulerAngles;
        }
    }
}
