/*
 * Runs the acceleration trials. The gate trigger asks for a timer reading, and a later table
 * request writes that reading into the table. After the ball's third recorded throw at a distance,
 * the run moves on to the next entry of correctDistance. A reading at any distance other than the
 * current one, or while xSpeed is not positive, only raises the move-gate alert. ChangeAngleSpeed
 * sets xSpeed to a positive value. The static instance is set by the first Awake only.
 */
using System;
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace Acceleration
{
    public class ExperimentManager : MonoBehaviour
    {
        public static ExperimentManager instance;

        public string AltertRestTimer = "ResetTimeAlert";
        public string AlertMoveGate = "AlertMoveGate";

        public int numberOfTries;
        public int stepIndexFirstBall;

        public Camera mainCam;

        public TestBall testBall;

        public PhotogatesTimer photogatesTimer;
        public Gate gate;
        public Slider slider;

        public int[] correctDistance;

        public float angle;
        public float xSpeed;

        int currentDistanceIndex;
        bool isReadyTable;
        private void Awake()
        {
            if (instance == null)
            {
                instance = this;
            }
        }

        /// <summary>
        /// When setTimer is true (called from the gate trigger), the timer gets a computed time.
        /// When it is false (the table request), the stored time goes into the table. A timer that
        /// still shows a nonzero time must be reset before a new reading.
        /// </summary>
        public void SetTimerValue(float distance, bool setTimer)
        {
            if (distance == correctDistance[currentDistanceIndex] && xSpeed > 0f)
            {
                if (setTimer)
                {
                    if (photogatesTimer.time > 0)
                    {
                        MessageRobot.instance.ShowTextMessageWith(AltertRestTimer, false, 3);
                        return;
                    }
                    // The jitter lies in ±0.03 and is added under the square root, not to the
                    // final time.
                    float rand = UnityEngine.Random.Range(-0.03f, 0.03f);

                    // Computes sqrt(2·(distance/100)/xSpeed). For example, 40 at xSpeed 0.5129
                    // gives 0.8/0.5129 ≈ 1.560, so about 1.249 before jitter.
                    photogatesTimer.value = Mathf.Sqrt(2 * (distance/100) / xSpeed + rand);
                    photogatesTimer.startCount = true;
                    photogatesTimer.SetTimer(photogatesTimer.value);
                    // isReadyTable allows exactly one table row per timed pass and is cleared when
                    // that row is written.
                    isReadyTable = true;
                }
                else
                {
                    if (isReadyTable)
                    {
                        isReadyTable = false;
                        // Arms the photogate button so the learner can reset the timer before the
                        // next throw.
                        photogatesTimer.isReady = true;
                        TableManager.instance.FillRow((int)distance, photogatesTimer.value);
                        testBall.ballThrowsCounter++;

                        // The counter passes 2 on the third recorded throw. At that point the step
                        // completes, the counter returns to 0 and the next required distance
                        // becomes current.
                        if (testBall.ballThrowsCounter > 2)
                        {
                            StepsOrderTemplate.instance.SetStepCompleted(stepIndexFirstBall);
                            testBall.ballThrowsCounter = 0;
                            currentDistanceIndex++;
                        }
                    }
                }
            }
            else
                MessageRobot.instance.ShowTextMessageWith(AlertMoveGate, false, 3);
        }

        /// <summary>
        /// Only an angle of exactly 0.5 selects 0.5129; every other value, including 0, selects
        /// 1.0244. The BallCanMove result is discarded here.
        /// </summary>
        public void ChangeAngleSpeed(float angle)
        {
            this.angle = angle;
            BallCanMove();
            if (angle == 0.5f)
            {
                xSpeed = 0.5129f;
            }
            else
            {
                xSpeed = 1.0244f;
            }
            testBall.xSpeed = xSpeed;
        }

        /// <summary>
        /// Returns the distance of the last completed set of throws, one behind
        /// currentDistanceIndex. It needs at least one completed set first.
        /// </summary>
        public float CurrentDistance()
        {
            return correctDistance[currentDistanceIndex - 1];
        }

        public bool BallCanMove()
        {
            if (angle > 0)
            {
                return true;
            }
            return false;
        }

        public void StopSlider()
        {
            slider.interactable = false;
        }
    }
}
