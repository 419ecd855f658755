/*
 * Tracks two fills of a cup through RotateToEmpty's endFill event. The first fill hides the sign
 * of the side that was filled and swaps in firstMesh; if that side is not signRightName, it also
 * turns the cup 180 degrees. The second fill hides the other sign, resets the rotation, swaps in
 * finalMesh, stops filling and invokes done. When a step completes at stepIndex, CheckForShowSign
 * shows any signs still pending. Awake must get RotateToEmpty before Start subscribes to it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Template;
using UnityEngine.Events;

namespace NewtonsThirdLaw206
{
    public class EventNail : MonoBehaviour
    {
        public string signRightName;
        public int stepIndex;
        public GameObject cup, signLift, signRight;
        public Mesh firstMesh, finalMesh;
        public UnityEvent done;
        RotateToEmpty rotateToEmpty;
        /// <summary>
        /// isFirstDone is set after the first fill, isRighDone when that fill matched
        /// signRightName, and isDone after the second fill.
        /// </summary>
        bool isFirstDone, isRighDone,isDone;
        private void Awake()
        {
            rotateToEmpty = GetComponent<RotateToEmpty>();
        }
        void Start()
        {
            StepsOrderTemplate.instance.OnStepCompleted.AddListener(CheckForShowSign);
            rotateToEmpty.endFill.AddListener(DecideForSign);
        }

        private void CheckForShowSign()
        {
            if (ListInstructionsManager.instance.currentIndex == stepIndex
                && !isDone)
            {
                if (!isFirstDone)
                {
                    signLift.SetActive(true);
                    signRight.SetActive(true);
                }
                else
                {
                    if (isRighDone)
                        signLift.SetActive(true);
                    else
                        signRight.SetActive(true);
                }
            }
        }

        void DecideForSign()
        {
            // After the second fill, further endFill events are ignored.
            if (isDone)
                return;
            if (!isFirstDone)
            {
                isFirstDone = true;
                // The side is taken from the otherName of the entry at RotateToEmpty.currentIndex.
                if (rotateToEmpty.otherObjects[rotateToEmpty.currentIndex].otherName == signRightName)
                {
                    isRighDone = true;
                    signRight.SetActive(false);
                }
                else
                {
                    cup.transform.rotation = Quaternion.Euler(0, 180, 0);
                    signLift.SetActive(false);
                }
                cup.GetComponent<MeshFilter>().mesh = firstMesh;
            }
            else
            {
                if (isRighDone)
                {
                    signLift.SetActive(false);
                }
                else
                {
                    signRight.SetActive(false);
                }
                cup.transform.rotation = Quaternion.Euler(0, 0, 0);
                cup.GetComponent<MeshFilter>().mesh = finalMesh;
                rotateToEmpty.isFill = false;
                isDone = true;
                done.Invoke();
            }
            // The BoxCollider comes back 0.5 seconds after each fill, including the final one.
            StartCoroutine(EnableBox());
        }

        IEnumerator EnableBox()
        {
            yield return new WaitForSeconds(0.5f);
            GetComponent<BoxCollider>().enabled = true;
        }
    }
}
