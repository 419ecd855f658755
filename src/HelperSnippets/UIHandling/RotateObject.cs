/*
 * Spins the object by rot degrees per second on each axis while ShouldRotate is true, and offers
 * coroutines that switch that flag after a delay. Start, Stop and the StartAfter methods each
 * launch a coroutine. Several can run at once, and each flips the shared flag when its own wait
 * ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Template
{
    public class RotateObject : MonoBehaviour
    {
        public bool shouldRotate;
        public bool speedUpdated;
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

        public float RotateSpeed
        {
            get { return rotateSpeed; }
            set { rotateSpeed = value; }
        }



        public Vector3 rot;
        public float timeToStart;
        public bool stopAfter;
        public float timeRotate;
        public float rotateSpeed;
        public float timeToEnd;

        void Start()
        {
            // With stopAfter set, rotation that was already enabled in the inspector stops after
            // timeRotate seconds.
            if (stopAfter)
            {
                StartCoroutine(StopRotate());
            }
        }

        public void Stop()
        {
            StartCoroutine(StopRotate());
        }

        public void StartAfter()
        {
            StartCoroutine(StartRotate());
        }
        public void StartAfter(float time)
        {
            timeToStart = time;
            StartCoroutine(StartRotate());
        }


        public void StartAfter1(float time)
        {
            timeToStart = time;
            StartCoroutine(StartRotate1());
        }


        IEnumerator StopRotate()
        {
            yield return new WaitForSeconds(timeRotate);
            ShouldRotate = false;
        }

        /// <summary>
        /// Turns rotation on at once and off again after timeToStart seconds.
        /// </summary>
        IEnumerator StartRotate()
        {
            ShouldRotate = true;
            yield return new WaitForSeconds(timeToStart);
            ShouldRotate = false;
        }
        /// <summary>
        /// Waits timeToStart, then rotates for another timeToStart. With time 2, the object is idle
        /// for 2 s and spins from 2 s to 4 s.
        /// </summary>
        IEnumerator StartRotate1()
        {
            yield return new WaitForSeconds(timeToStart);
            ShouldRotate = true;
            yield return new WaitForSeconds(timeToStart);
            ShouldRotate = false;
        }
        private void Update()
        {
            if (ShouldRotate)
                transform.Rotate(rot * Time.deltaTime);
        }
    }
}
