/*
 * Controls the zinc piece in the displacement experiment. When its trigger meets the collider
 * named otherName, it locks and tweens to pointInBeaker, shows the deposit object, starts the
 * shared Timer and shows a message. While the Timer runs, Update fades the deposit in and moves
 * the water toward liquedMaterial by elapsed fraction. When the Timer ends, the step is reported,
 * dragging is unlocked after waitTime and the highlight material is filled. In a ReturnZinc step,
 * touching otherNameOnTable restores the start position and reports the next step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Template;
using DG.Tweening;

namespace SingleDisplacementReaction82
{

    public class Zinc : MonoBehaviour
    {
        [SerializeField] string otherName;
        [SerializeField] string otherNameOnTable;
        [SerializeField] Transform pointInBeaker;
        [SerializeField] MeshRenderer rasebMaterial;
        [SerializeField] SkinnedMeshRenderer water;
        [SerializeField] Material liquedMaterial;
        [SerializeField] GameObject timer;
        [SerializeField] float waitTime;
        /// <summary>
        /// Key passed to MessageRobot when the zinc enters the beaker.
        /// </summary>
        [SerializeField] string messsageKey="TimerSpeedText";
        StepDataArray stepDataArray;
        DragGameObject dragGameObject;
        RotateWhenDrag rotateWhenDrag;
        RepostionObject repostionObject;
        ClampDragObjects clampDragObjects;
        Vector3 initPoint;
        float currentAlpha;
        bool done;
        bool isPutInBeaker;

        private void Start()
        {
            // currentAlpha is captured when the countdown starts, so the water fade begins from
            // the alpha the water has at that moment.
            Timer.instance.startTimer.AddListener(() => { currentAlpha = water.material.color.a; });
            // StartNextStep runs on every endTime event of the shared Timer.
            Timer.instance.endTime.AddListener(StartNextStep);
        }

        private void Awake()
        {
            stepDataArray = GetComponent<StepDataArray>();
            dragGameObject = GetComponent<DragGameObject>();
            rotateWhenDrag = GetComponent<RotateWhenDrag>();
            repostionObject = GetComponent<RepostionObject>();
            clampDragObjects = GetComponent<ClampDragObjects>();
            // The start position is stored before any drag, so ResetPosition can return the piece
            // there.
            initPoint = transform.position;
        }

        private void Update()
        {
            if (Timer.instance.timerIsRunning)
            {
                // ratio falls from 1 to 0 over the countdown. For example, with time 60 and 15
                // seconds remaining, ratio is 0.25, the deposit alpha is 0.75, and the water alpha
                // has covered 75% of the gap to liquedMaterial's alpha.
                float ratio = Timer.instance.timeRemaining / Timer.instance.time;
                var rasebColor = rasebMaterial.material.color;
                var waterColor = water.material.color;
                rasebColor.a = 1 - ratio;
                waterColor.a = currentAlpha - (currentAlpha - liquedMaterial.color.a) * (1 - ratio);
                rasebMaterial.material.color = rasebColor;
                water.material.color = waterColor;
                // Each frame lerps from the water's current material, so the blend compounds over
                // frames rather than tracking ratio exactly.
                water.material.Lerp(water.material, liquedMaterial, (1 - ratio));
            }

        }

        private void OnMouseUp()
        {
            // Until done is set in a ReturnZinc step, releasing the mouse sends the piece back to
            // the beaker point.
            if (StepsOrderManager.instance.CurrentEvventType() == EventStepType.ReturnZinc && !done)
            {
                transform.DOMove(pointInBeaker.position, 0.5f);
            }
        }

        private void OnTriggerEnter(Collider other)
        {
            // isPutInBeaker makes this entry sequence run only once.
            if (other.name.Equals(otherName) && !isPutInBeaker)
            {
                isPutInBeaker = true;
                dragGameObject.blockDrag = true;
                repostionObject.enabled = false;
                rotateWhenDrag.enabled = false;
                clampDragObjects.enabled = false;
                transform.DOMove(pointInBeaker.position, 0.5f).OnComplete(() =>
                {
                    // The reposition anchor is moved to the beaker point only after the move tween
                    // completes.
                    repostionObject.SetInitPostion(pointInBeaker);
                });
                transform.DORotate(pointInBeaker.eulerAngles, 0.5f);
                rasebMaterial.gameObject.SetActive(true);
                InteractionTools.instance.ActiveAll();
                timer.SetActive(true);
                Timer.instance.StartTimer();
                MessageRobot.instance.ShowTextMessageWith(messsageKey);
            }
            else if (other.name.Equals(otherNameOnTable) && !done)
            {
                ResetPosition();
            }
        }

        void StartNextStep()
        {
            NextStep();
            StartCoroutine(ResetValues());
            // Runs right after the step is reported and the reset coroutine starts.
            GetComponent<HighlightObject>().FillMaterial();
        }

        void NextStep()
        {
            StepData stepData = stepDataArray.getStepData();
            StepsOrderManager.instance.SetStepCompleted(stepData.eventStepType, stepData.stepIndex);
            // The repeated lookup returns the same record, which is not yet ended, and flags it.
            stepDataArray.getStepData().isEnd = true;
        }

        IEnumerator ResetValues()
        {
            // The timer UI stays visible for waitTime after the countdown ends, then dragging is
            // unlocked.
            yield return new WaitForSeconds(waitTime);
            dragGameObject.blockDrag = false;
            timer.SetActive(false);
        }

        public void ResetPosition()
        {
            // Acts only in a ReturnZinc step. Setting done stops later mouse-up snaps and later
            // table contacts.
            if (StepsOrderManager.instance.CurrentEvventType() == EventStepType.ReturnZinc)
            {
                done = true;
                repostionObject.SetInitPostion(initPoint);
                repostionObject.enabled = true;
                NextStep();
            }
        }

    }

}
