/*
 * Central singleton of the experiment: it passes thrown balls to TableManger, checks calculator
 * results and slopes against it, and shows alert messages. It keeps the last ball handed to
 * AddToTable so ResetBall and DestroyBall can start that ball's coroutines, and it keeps the ball
 * name that SelectTable reads to choose a table. Calculator input is accepted only while the
 * current step is Calculate, and numberOfTires counts wrong answers between accepted ones.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using Template;

namespace FreeFall
{
    public class ExperimentManager : MonoBehaviour
    {
        public static ExperimentManager instance;
        [SerializeField] private float maxRandomValue = 1;
        [SerializeField] private float minRandomValue = 1;

        private List<float> values = new List<float>();

        [HeaderAttribute("Ui")]
        [SerializeField] private TextMeshProUGUI timerDeviceText;

        [HeaderAttribute("Scripts")]
        [SpaceAttribute]
        [SerializeField] private GraphManager graph;
        [SerializeField] private QuizManager quiz;
        [SerializeField] private TheSecondDetector theSecondDetector;

        [SpaceAttribute]
        [HeaderAttribute("Cheating for testing")]
        [SerializeField] private bool canCheat;


        [HeaderAttribute("Game Objects")]
        [SerializeField] private GameObject deviceHolderPosition;
        [SerializeField] private SphereCollider[] corkBallsCollider;
        [SerializeField] private SphereCollider[] metalBallsCollider;

        [HeaderAttribute("ball physics")]
        [SerializeField] float corkGravityValue;
        [SerializeField] float metalGravityValue;

        private BallPhysics ballPhysics;

        private int numberOfTires = 0;
        public bool deviceIsConntected;
        public string nameBall;
        /// <summary>
        /// Only the first instance becomes the singleton; later copies keep running but are not
        /// reachable through instance.
        /// </summary>
        private void Awake()
        {
            if (instance == null)
            {
                instance = this;
            }
        }
        private void Update()
        {
        }

        /// <summary>
        /// Returns TableManger's accepetedInTable, which FillTable sets from its ball-type check;
        /// this path does not store the ball for ResetBall.
        /// </summary>
        public bool CheckIfAddedToTable(BallPhysics ballPhysics, string name)
        {
            TableManger.instance.FillTable(ballPhysics, name);
            if (TableManger.instance.accepetedInTable)
                return true;
            else
                return false;
        }
        public void AddToTable(BallPhysics ballPhysics, string name)
        {
            nameBall = name;
            // Stored before FillTable runs, because FillTable may call ResetBall or DestroyBall,
            // which act on this field.
            this.ballPhysics = ballPhysics;
            TableManger.instance.FillTable(ballPhysics, name);
        }

        public void NextQuestion()
        {
            quiz.NextQuestion();
        }
        public void PreviusQuestion()
        {
            quiz.PreviusQuestion();
        }
        public void SaveTheResultOfCalculation(float value)
        {
            if (CheckIfCanTrunCalcautor() == false)
                return;

            if (TableManger.instance.CanSaveToTable(value))
            {
                numberOfTires = 0;
                return;
            }

            // Once three wrong answers are counted, further wrong answers only log and the counter
            // stays at 3.
            if (numberOfTires >= 3)
            {
                Debug.Log("You Lose !");
                return;
            }

            numberOfTires++;
        }
        public float GetDifferenceBetweenGates()
        {
            return theSecondDetector.GetDiff();
        }
        public void SaveSlope(float value)
        {
            if (CheckIfCanTrunCalcautor() == false)
                return;

            // Values arrive in pairs; the second one triggers the check, and both are discarded
            // afterwards whatever the result.
            values.Add(value);

            if (values.Count == 2)
            {
                // This only logs; the slope is still checked.
                if (numberOfTires > 3)
                {
                    Debug.Log("You lost !");
                }
                // The slope tried is the absolute ratio of the first value to the second, e.g.
                // 19.6 and 2 give 9.8.
                if (TableManger.instance.AddSlope(Mathf.Abs(values[0] / values[1])))
                {
                    Debug.Log(" Saved ");
                    numberOfTires = 0;
                }
                else
                {
                    numberOfTires++;
                    WrongSlope();
                }

                values.Clear();
            }
        }

        public void ResetBall()
        {
            StartCoroutine(ballPhysics.RestPosition());
        }
        public void DestroyBall()
        {
            StartCoroutine(ballPhysics.DestroyGameObject());
        }
        /// <summary>
        /// Enables or disables every cork ball collider together, with no per-ball control.
        /// </summary>
        public void EnableDisableCork(bool enable)
        {
            foreach (var item in corkBallsCollider)
            {
                item.enabled = enable;
            }
        }
        public void EnableDisableMetal(bool enable)
        {
            foreach (var item in metalBallsCollider)
            {
                item.enabled = enable;
            }
        }

        public void UpdateText(BallPhysics ballPhysics)
        {
            // Uses the float's default ToString, so the text matches what TableManger writes into
            // its delta-time column.
            timerDeviceText.text = ballPhysics.GetDeltaTime().ToString();
        }

        public void WrongDevicePosition()
        {
            MessageRobot.instance.ShowTextMessageWith("AlertDeviceWrongPosition", false, 3);
        }
        public void WrongHeight()
        {
            MessageRobot.instance.ShowTextMessageWith("AlertWrongHeight", false, 3);
        }
        public void FinishCurrentTable()
        {
            MessageRobot.instance.ShowTextMessageWith("FinishTableFirst", false, 3);
        }
        public void WrongSlope()
        {
            MessageRobot.instance.ShowTextMessageWith("AlertWrongSlope", false, 3);
        }
        bool CheckIfCanTrunCalcautor()
        {
            // True only while the current step's type is Calculate; this gates both calculator
            // inputs.
            if (StepsOrderManager.instance.CheckTheCurrentStep(EventStepType.Calculate))
                return true;
            else
                return false;
        }

        public float GetCorkGravity()
        {
            return corkGravityValue;
        }
        public float GetMetalGravity()
        {
            return metalGravityValue;
        }

    }

}
