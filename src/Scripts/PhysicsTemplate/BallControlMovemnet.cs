/*
 * Drives a clickable physics ball through catch, release, roll, hit and reset stages, each raising
 * UnityEvents set in the inspector. typeBall picks the settings: WithRules uses the fullRules
 * entry at currentIndx, and WithoutRules uses mainRules. Clicking the ball raises onCatch.
 * ReleseBall, only when shouldRelese is true, starts the delayed roll, raises onRelese and moves
 * the ball to rollPoint. A collision with a listed collider name raises onHit. ResetBall raises
 * onReset and, with rules, moves on to the next rule set, so later stages use that set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using Template;

namespace PhysicsTemplate
{
    /// <summary>
    /// Settings for one stage of the ball: the events it raises, the collider names that count as a
    /// hit, the roll point and its timing, and the force applied when the roll starts.
    /// </summary>
    [Serializable]
    public class BalllRules
    {
        [Header("Set By Developer")]
        public UnityEvent onCatch;
        public UnityEvent onRelese;
        public UnityEvent onStartRoll;
        public string[] hitNames;
        public UnityEvent onHit;
        public UnityEvent onReset;
        public ForceMode forceMode = ForceMode.Acceleration;
        public float speed = 1;
        public Transform rollPoint;
        public float timeToMoveToRollPoint;
        public SetTransformObject setTransformObject;
        public Vector3 forceValue = new Vector3(1, 0, 0);
        public float timeToActiveRoll;


        [Header("Set on PlayMode")]
        public bool completed;
    }

    public class BallControlMovemnet : MonoBehaviour
    {
        public TypeBall typeBall;
        public BalllRules[] fullRules;
        public BalllRules mainRules;

        [Header("Set on PlayMode")]
        public bool shouldRelese;
        public int currentIndx = 0;

        Rigidbody rb;

        public bool ShouldRelese { get => shouldRelese; set => shouldRelese = value; }
        /// <summary>
        /// These two properties read and write mainRules only, even when typeBall is WithRules.
        /// </summary>
        public float Speed { get => mainRules.speed; set => mainRules.speed = value; }
        public ForceMode ForceMode { get => mainRules.forceMode; set => mainRules.forceMode = value; }

        private void Awake()
        {
            rb = GetComponent<Rigidbody>();
        }

        private void OnMouseDown()
        {
            CtachBall();
        }

        private void OnCollisionEnter(Collision collision)
        {
            switch (typeBall)
            {
                case TypeBall.WithRules:
                    // Only a collider whose name is listed in hitNames of the current set raises
                    // onHit, and other collisions are ignored.
                    if (IsInBoundOfAarrayHelper.InBound(currentIndx, fullRules) && FindStringHelper.InArray(collision.collider.name, fullRules[currentIndx].hitNames))
                    {
                        fullRules[currentIndx].onHit.Invoke();
                    }
                    break;

                case TypeBall.WithoutRules:
                    if (FindStringHelper.InArray(collision.collider.name, mainRules.hitNames))
                    {
                        mainRules.onHit.Invoke();
                    }
                    break;
            }
        }

        public void CtachBall()
        {
            switch (typeBall)
            {
                case TypeBall.WithRules:
                    if (IsInBoundOfAarrayHelper.InBound(currentIndx, fullRules))
                    {
                        fullRules[currentIndx].onCatch.Invoke();
                    }
                    break;

                case TypeBall.WithoutRules:
                    mainRules.onCatch.Invoke();
                    break;
            }
        }

        /// <summary>
        /// StartCoroutine runs StartRoll up to its first WaitForSeconds, which always yields at
        /// least one frame, so onRelese fires before onStartRoll even when timeToActiveRoll is 0.
        /// </summary>
        public void ReleseBall()
        {
            if (shouldRelese)
            {
                StartCoroutine(StartRoll());

                switch (typeBall)
                {
                    case TypeBall.WithRules:
                        if (IsInBoundOfAarrayHelper.InBound(currentIndx, fullRules))
                        {
                            fullRules[currentIndx].onRelese.Invoke();
                            fullRules[currentIndx].setTransformObject.SetTransform(fullRules[currentIndx].rollPoint, fullRules[currentIndx].timeToMoveToRollPoint);
                        }
                        break;

                    case TypeBall.WithoutRules:
                        mainRules.onRelese.Invoke();
                        mainRules.setTransformObject.SetTransform(mainRules.rollPoint, mainRules.timeToMoveToRollPoint);
                        break;
                }
            }
        }

        /// <summary>
        /// Raises onHit directly, without the collider name check used in OnCollisionEnter.
        /// </summary>
        public void HitBall()
        {
            switch (typeBall)
            {
                case TypeBall.WithRules:
                    if (IsInBoundOfAarrayHelper.InBound(currentIndx, fullRules))
                    {
                        fullRules[currentIndx].onHit.Invoke();
                    }
                    break;

                case TypeBall.WithoutRules:
                    mainRules.onHit.Invoke();
                    break;
            }
        }

        public void ResetBall()
        {
            switch (typeBall)
            {
                case TypeBall.WithRules:
                    if (IsInBoundOfAarrayHelper.InBound(currentIndx, fullRules))
                    {
                        fullRules[currentIndx].onReset.Invoke();
                        // Only the rule path advances, one entry per reset; with three sets, three
                        // resets take currentIndx from 0 to 3.
                        currentIndx++;
                    }
                    break;

                case TypeBall.WithoutRules:
                    mainRules.onReset.Invoke();
                    break;
            }
        }

        /// <summary>
        /// Waits timeToActiveRoll seconds, then raises onStartRoll and applies one force.
        /// currentIndx is read again after the wait, so a reset during the wait changes which set
        /// supplies the force.
        /// </summary>
        IEnumerator StartRoll()
        {
            switch (typeBall)
            {
                case TypeBall.WithRules:
                    if (IsInBoundOfAarrayHelper.InBound(currentIndx, fullRules))
                    {
                        yield return new WaitForSeconds(fullRules[currentIndx].timeToActiveRoll);
                        fullRules[currentIndx].onStartRoll.Invoke();
                        // The force is scaled by the frame time of the single frame it runs in;
                        // forceValue (1,0,0), speed 1 and a 60 fps frame give about (0.0167,0,0)
                        // in the chosen ForceMode.
                        rb.AddForce(fullRules[currentIndx].forceValue * fullRules[currentIndx].speed * Time.deltaTime, fullRules[currentIndx].forceMode);
                    }
                    break;

                case TypeBall.WithoutRules:

                    yield return new WaitForSeconds(mainRules.timeToActiveRoll);
                    mainRules.onStartRoll.Invoke();
                    rb.AddForce(mainRules.forceValue * mainRules.speed * Time.deltaTime, mainRules.forceMode);
                    break;
            }
        }

    }
}
