/*
 * Waits for this object to enter the trigger of the object named otherName. Once every material in
 * that object's Collector is done, it locks dragging and plays the spatula mix animation. When the
 * animation ends, it reveals the result, hides the listed objects and completes the step. The
 * components fetched in Awake come from this same GameObject. isUsed only turns true in
 * AnimationEnd, and from then on further trigger entries do nothing.
 */
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;
using UnityEngine.Events;

namespace CombinationReaction
{
    public class SpoonWithBeaker : MonoBehaviour
    {
        /* in this step want to check all manal put in collector to active animation*/
        [SerializeField]
        string otherName;
        [SerializeField]
        GameObject soulInCollector;
        [SerializeField]
        private GameObject[] inActiveObject;
        bool isDone;
        StepDataArray stepDataArray;
        DragGameObject dragGameObject;
        RotateWhenDrag rotateWhenDrag;
        RepostionObject repostionObject;
        SpatulaMixAnmation spatulaMixAnmation;
        bool isUsed;
        bool isReady;
        private void Awake()
        {
            stepDataArray = GetComponent<StepDataArray>();
            dragGameObject = GetComponent<DragGameObject>();
            rotateWhenDrag = GetComponent<RotateWhenDrag>();
            repostionObject = GetComponent<RepostionObject>();
            spatulaMixAnmation = GetComponent<SpatulaMixAnmation>();
        }
        private void OnTriggerEnter(Collider other)
        {
            if(other.name.Equals(otherName)
                && !isUsed) {
                // isReady ends true only if all materials are done, because the first unfinished
                // one sets it false and stops the scan. With an empty Materials list the loop
                // never runs, and isReady keeps its previous value, which is false at start.
                foreach (var collect in other.GetComponent<SpoonCollector.Collector>().Materials) {
                    if (!collect.isDone) {
                        isReady = false;
                        break;
                    }else isReady = true;
                } 
                if(isReady
                    && !isUsed){
                    dragGameObject.blockDrag = true;
                    // Destroying RotateWhenDrag removes it for good. Repositioning is only paused,
                    // and it comes back one second after the animation ends.
                    Destroy(rotateWhenDrag);
                    repostionObject.enabled = false;
                    spatulaMixAnmation.PlayMixAnimation(AnimationEnd);
                }
            }
        }
        private void AnimationEnd()
        {
            isUsed = true;
            spatulaMixAnmation.StopAnimation();
            spatulaMixAnmation.enabled = false;
            StartCoroutine(EnableReposition());
            soulInCollector.SetActive(true);
            // isDone guards NextStep, so the step completion and the isEnd flag are applied once.
            if (!isDone) {
                isDone = true;
                NextStep();
            }
            for (int i = 0; i < inActiveObject.Length; i++) {
                inActiveObject[i].SetActive(false);
            }
        }
        IEnumerator EnableReposition()
        {
            yield return new WaitForSeconds(1f);
            repostionObject.enabled = true;
        }
        void NextStep()
        {
            var step = stepDataArray.getStepData();
            StepsOrderManager.instance.SetStepCompleted(step.eventStepType, step.stepIndex);
            stepDataArray.getStepData().isEnd = true;
        }
    }
}
