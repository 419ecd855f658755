/*
 * Lets a dragged spatula act on named target objects. When a trigger entry matches an OtherObjects
 * entry while the spatula is filled and not already busy, it fires startFill and locks dragging
 * and repositioning. It also pauses RotateWhenDrag, sets the target's fill amount and plays the
 * SpatulaMixAnmation mix with StopEmpty as the callback. StopEmpty undoes the locks, fires endFill
 * for the recorded entry and completes the step through NextStep. EndEmpty does the same unlock
 * after timeToEmpty seconds, without advancing the step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Template;
using UnityEngine.Events;
namespace HowDoesWaterTransportPlants_DORDEREN_23
{
    [System.Serializable]
    public class OtherObjects
    {
        /// <summary>
        /// Compared with the exact name of the entering GameObject, so renaming a scene object
        /// breaks the match.
        /// </summary>
        public string otherName;
        public FillItem fillItem;
        public float timeToEmpty;
        public Transform posEmpty;
        public float durationTimeToSetPostion;
        public float rotationDuration;
        public bool shouldEndrotate = true;

        public UnityEvent startFill;
        public UnityEvent endFill;
    }

    public class StartSpatulaAnimation : MonoBehaviour
    {
        /// <summary>
        /// Starts true, and nothing in this class clears it. It gates OnTriggerEnter.
        /// </summary>
        public bool isFill = true;
        public OtherObjects[] otherObjects;
        RotateWhenDrag rotateWhenDrag;
        DragGameObject drag;
        RepostionObject repostionObject;
        public int currentIndex;
        public bool isRotateNow;
        NextStep nextStep;
        public bool IsFill { get => isFill; set => isFill = value; }
        public bool IsRotateNow { get => isRotateNow; set => isRotateNow = value; }
        void Awake()
        {
            rotateWhenDrag = GetComponent<RotateWhenDrag>();
            drag = GetComponent<DragGameObject>();
            repostionObject = GetComponent<RepostionObject>();
            nextStep = GetComponent<NextStep>();
        }
        private void OnTriggerEnter(Collider other)
        {
            for (int i = 0; i < otherObjects.Length; i++)
            {
                // isRotateNow is set on the first match, so each trigger entry fires at most one
                // entry, even if names repeat.
                if (other.gameObject.name == otherObjects[i].otherName && !isRotateNow && isFill)
                {
                    otherObjects[i].startFill.Invoke();
                    isRotateNow = true;
                    // RotateWhenDrag is optional, and the Unity null check skips it when absent.
                    if (rotateWhenDrag)
                    {
                        rotateWhenDrag.enabled = false;
                    }
                    if (otherObjects[i].fillItem)
                    {
                        otherObjects[i].fillItem.SetFillAmount();
                    }
                    // Remembers the matched entry so StopEmpty and EndEmpty fire its endFill.
                    currentIndex = i;
                    drag.blockDrag = true;
                    repostionObject.enabled = false;
                    // Requires a SpatulaMixAnmation on the same object, which calls StopEmpty when
                    // the mix finishes.
                    gameObject.GetComponent<SpatulaMixAnmation>().PlayMixAnimation(StopEmpty);
                }
            }
        }
        public void ResetRotation()
        {
        }
        public void StopEmpty()
        {
            repostionObject.enabled = true;
            drag.blockDrag = false;
            isRotateNow = false;
            if (rotateWhenDrag)
            {
                rotateWhenDrag.enabled = true;
            }
            otherObjects[currentIndex].endFill.Invoke();
            // Advances the step after every completed mix, through the NextStep on this object.
            nextStep.GoNextStep();
        }
        IEnumerator EndEmpty()
        {
            // Uses the recorded entry's timeToEmpty as the delay before unlocking.
            yield return new WaitForSeconds(otherObjects[currentIndex].timeToEmpty);
            repostionObject.enabled = true;
            drag.blockDrag = false;
            isRotateNow = false;
            if (rotateWhenDrag)
            {
                rotateWhenDrag.enabled = true;
            }
            otherObjects[currentIndex].endFill.Invoke();   
        }

    }
}
