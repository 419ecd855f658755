/*
 * Tilts this object into a pouring pose when it touches a configured target, then later restores
 * it and reports a step. OnTriggerEnter takes the first OtherObjects entry whose otherName matches
 * the other collider's name and stores its index in currentIndex. It then snaps the rotation and
 * position, fills that target, and locks dragging and repositioning. EndEmpty unlocks the object,
 * tweens it back and, if a StepDataArray is attached, completes the step; it starts at once when
 * shouldEndrotate is set, or later through StopEmpty. ResetRotation, EndEmpty and SetRotation all
 * read the entry at currentIndex, so they act on the last matched target.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using StaticNotifyRule;
using Template;
namespace SporophyticGametophyticPhaseFunaria96
{
    public class RotateToEmpty : MonoBehaviour
    {
        [SerializeField] OtherObjects[] otherObjects;
        [SerializeField] int currentIndex;
        StaticObject staticObject;
        StepDataArray stepDataArray;
        DragGameObject dragGameObject;
        RepostionObject repostionObject;
        void Awake()
        {
            staticObject = GetComponent<StaticObject>();
            stepDataArray = GetComponent<StepDataArray>();
            dragGameObject = GetComponent<DragGameObject>();
            repostionObject = GetComponent<RepostionObject>();
        }
        void OnTriggerEnter(Collider other)
        {
            for(int i = 0; i < otherObjects.Length; i++)
            {
                // The names are compared exactly and case-sensitively, so only a collider object
                // with exactly otherName triggers the pour.
                if (other.name.Equals(otherObjects[i].otherName))
                {
                    transform.rotation = otherObjects[i].rotateAngle;
                    otherObjects[i].fillItem.SetFillAmount();
                    currentIndex = i;
                    dragGameObject.blockDrag = true;
                    repostionObject.enabled = false;
                    staticObject.isDone = true;
                    gameObject.transform.position = otherObjects[i].posEmpty.transform.position;
                    // Without shouldEndrotate the loop stops here, and the object stays tilted and
                    // locked until something calls StopEmpty.
                    if (!otherObjects[i].shouldEndrotate)
                    {
                        break;
                    }
                    StartCoroutine(EndEmpty());
                    return;
                }
            }           
        }
        public void ResetRotation()
        {
            // DORotate's second argument is the tween duration in seconds, so a rotationSpeed of
            // 0.5 brings the object back to initRotation in half a second.
            transform.DORotate(otherObjects[currentIndex].initRotation.eulerAngles, otherObjects[currentIndex].rotationSpeed);
        }
        public void StopEmpty()
        {
            StartCoroutine(EndEmpty());
        }
        IEnumerator EndEmpty()
        {
            yield return new WaitForSeconds(otherObjects[currentIndex].timeToEmpty);
            repostionObject.enabled = true;
            dragGameObject.blockDrag = false;
            staticObject.isDone = false;
            ResetRotation();
            if (stepDataArray)
            {
                NextStep();
            }
        }
        void NextStep()
        {
            // getStepData may step past an ended entry here. The second call below returns the
            // same entry and marks it ended, so the next NextStep reports the entry after it.
            StepData firstStep = stepDataArray.getStepData();
            StepsOrderManager.instance.SetStepCompleted(firstStep.eventStepType, firstStep.stepIndex);
            stepDataArray.getStepData().isEnd = true;
        }
        #region EDITOR HELPER
        [ContextMenu("Set Roatation")]
        public void SetRotation()
        {
            otherObjects[currentIndex].rotateAngle= transform.rotation;
        }
        #endregion
    }
}
