/*
 * Runs the spoon's one mixing interaction for the electrochemical cell step. The first time the
 * collider named otherName enters this trigger, it locks the spoon in place and plays the spatula
 * mix animation. When that animation finishes, it starts the shared Timer and shows the timer
 * object. When the Timer raises endTime, the current StepData record is reported to
 * StepsOrderManager and flagged ended, and the timer object is hidden.
 */
using Template;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace EnergyAssociatedReaction83
{
    public class SpoonWithBeaker : MonoBehaviour
    {

        [SerializeField] string otherName;
        [SerializeField] GameObject timer;

        StepDataArray stepDataArray;
        DragGameObject dragGameObject;
        RotateWhenDrag rotateWhenDrag;
        RepostionObject repostionObject;
        SpatulaMixAnmation spatulaMixAnmation;


        bool isUsed;

        private void Start()
        {
            // This handler runs on every endTime event of the shared Timer, not only on a
            // countdown started by this spoon.
            Timer.instance.endTime.AddListener(StartNextStep);
        }

        private void Awake()
        {
            stepDataArray = GetComponent<StepDataArray>();
            dragGameObject = GetComponent<DragGameObject>();
            rotateWhenDrag = GetComponent<RotateWhenDrag>();
            repostionObject = GetComponent<RepostionObject>();
            spatulaMixAnmation = GetComponent<SpatulaMixAnmation>();
        }

        void StartNextStep()
        {
            NextStep();
            RemoveTimer();
        }

        private void OnTriggerEnter(Collider other)
        {
            // isUsed is set only in AnimationEnd, so it blocks new entries only after the
            // animation has finished.
            if (other.name.Equals(otherName) && !isUsed)
            {
                dragGameObject.blockDrag = true;
                repostionObject.enabled = false;
                // The rotation component is destroyed rather than disabled, so it cannot come back
                // when repositioning is turned on again.
                Destroy(rotateWhenDrag);
                spatulaMixAnmation.PlayMixAnimation(AnimationEnd);
            }
        }

        void AnimationEnd()
        {
            MessageRobot.instance.ShowTextMessageWith("TimerSpeedText");
            spatulaMixAnmation.StopAnimation();
            spatulaMixAnmation.enabled = false;
            // Repositioning comes back one second after the animation ends, through
            // EnableReposition.
            StartCoroutine(EnableReposition());
            Timer.instance.StartTimer();
            timer.SetActive(true);
            isUsed = true;
        }

        void NextStep()
        {
            StepData stepData = stepDataArray.GetStepData();
            StepsOrderManager.instance.SetStepCompleted(stepData.eventStepType, stepData.stepIndex);
            // GetStepData runs again here. The record just reported is not yet ended, so the same
            // record is returned and flagged, and the next call moves index forward.
            stepDataArray.GetStepData().isEnd = true;
        }


        void RemoveTimer()
        {
            timer.SetActive(false);
        }

        IEnumerator EnableReposition()
        {
            yield return new WaitForSeconds(1);
            repostionObject.enabled = true;
        }
    }
}
