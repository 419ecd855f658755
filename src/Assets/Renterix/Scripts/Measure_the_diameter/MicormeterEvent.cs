/*
 * Drives a micrometer in a measuring task. Each click on this object can run the next stage of the
 * micrometer array: it tweens that stage's moving part to its end point's X position and stored
 * rotation, then fires the stage's onComplete once. A stage runs only when the instruction list's
 * current step equals its stepIndex. Two coroutines adjust colliders, depending on whether the
 * current step is below or above 5.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using System;
using Template;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Measure_the_diameter
{
    [Serializable]
    public class MicrometerFunctional
    {
        public GameObject movingPart;
        public Collider collider;
        public Transform endPoint;
        public Quaternion rotateAngle;
        public int stepIndex;
        public float timeToStart;
        public float timeToMove;
        public bool completed;

        public UnityEvent onComplete;
        public UnityEvent onStopMove;

    }
    public class MicormeterEvent : MonoBehaviour
    {
        public MicrometerFunctional[] micrometer;
        public GameObject wire;
        /// <summary>
        /// This is the next stage to run, and each successful click advances it. Once it reaches
        /// micrometer.Length, clicks only start WaitToFix.
        /// </summary>
        public int index;
        public bool complete;
        Tween tween;


        private void OnMouseDown()
        {
            if(EventsManager.instance)
                EventsManager.instance.DisableSwitchStepsOrder();

            StartCoroutine(WaitToFix());
            // Example: with index 0 and stage 0's stepIndex at 2, a click while currentIndex is 3
            // does nothing here, while a click at 2 runs stage 0 and sets index to 1.
            if (index < micrometer.Length && ListInstructionsManager.instance.currentIndex == micrometer[index].stepIndex && !micrometer[index].completed)
            {
                tween = micrometer[index].movingPart.transform.DOMoveX(micrometer[index].endPoint.position.x, micrometer[index].timeToMove);
                GetComponent<Collider>().enabled = false;
                micrometer[index].movingPart.transform.DORotateQuaternion(micrometer[index].rotateAngle,micrometer[index].timeToMove);
                micrometer[index].movingPart.transform.DORotateQuaternion(micrometer[index].rotateAngle, micrometer[index].timeToMove);
                micrometer[index].completed = true;
                micrometer[index].onComplete.Invoke();
                StartCoroutine(Wait());
                complete = true;
                index++;
            }
        }
        public void ResetTools()
        {
            if (EventsManager.instance)
                EventsManager.instance.RepostionTools();
            wire.GetComponent<DragGameObject>().blockDrag = false;
            wire.GetComponent<RepostionObject>().activeRepostion = true;
            wire.GetComponent<FixObjectV1>().fixObjectData[0].isFixed = false;
            wire.GetComponent<ObjectHight>().enabled = true;
            micrometer[1].movingPart.transform.DOMoveX(micrometer[1].endPoint.position.x, micrometer[1].timeToMove);
            micrometer[1].movingPart.transform.DORotateQuaternion(micrometer[1].rotateAngle, micrometer[1].timeToMove);

        }
        /// <summary>
        /// Copies this object's current rotation into the current stage, for setting a target from
        /// the editor.
        /// </summary>
        [ContextMenu("Set Roatation")]
        public void SetRotation()
        {
            micrometer[index].rotateAngle = transform.rotation;
        }
        IEnumerator Wait()
        {
            if (ListInstructionsManager.instance.currentIndex < 5)
            {
                // Waits for the X move tween started by the same click, then re-enables stage 0's
                // collider if one is assigned.
                yield return tween.WaitForCompletion();

                if(micrometer[0].collider)
                    micrometer[0].collider.enabled = true;
            }
        }
        IEnumerator WaitToFix()
        {
            if (ListInstructionsManager.instance.currentIndex > 5)
            {
                // Waits until the wire's first fix entry is released, then disables this object's
                // collider.
                yield return new WaitUntil(() => !wire.GetComponent<FixObjectV1>().fixObjectData[0].isFixed);

                GetComponent<Collider>().enabled = false; 
            }
        }
    }

}
