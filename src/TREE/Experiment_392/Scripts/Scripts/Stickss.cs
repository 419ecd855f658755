/*
 * Runs a sequence of stick placements. Each stick needs a red piece and a blue piece fixed before
 * it can be dragged, and a fill on that stick then finishes it and moves on to the next one. Fix
 * events from the red and blue FixObjectV1 arrays and the startFill events of the RotateToEmpty
 * sticks all feed ActiveObject. ActiveObject shares three flags and currentIndex across these
 * calls. The same index selects the stick and the matching objectRed and objectBlue entries, so
 * those arrays must be at least as long as stickss.
 */
using DG.Tweening.Plugins;
using DG.Tweening.Plugins.Options;
using DG.Tweening.Core;
using DG.Tweening;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using Template;
using UnityEngine.Video;
using UnityEngine;

namespace ElementAndCompoundModelingAndCompound392
{
    public class Stickss : MonoBehaviour
    {
        public RotateToEmpty[] stickss;
        public FixObjectV1[] fixObjectV1Blue;
        public FixObjectV1[] fixObjectV1Red;

        public GameObject[] objectBlue;
        public GameObject[] objectRed;

        public int maxCount;

        private int currentIndex;
        private bool readyBlue;
        private bool readyRed;
        private bool readyStickss;
        /// <summary>
        /// Each lambda captures its own loop item, so a fixed piece hides itself after it reports
        /// its colour.
        /// </summary>
        void Start()
        {
            foreach (var item in fixObjectV1Blue)
            {
                item.fixObjectData[0].fixEvent.AddListener(() =>
                {
                    ActiveObject(false);
                    item.gameObject.SetActive(false);
                });
            }
            foreach (var item in fixObjectV1Red)
            {
                item.fixObjectData[0].fixEvent.AddListener(() =>
                {
                    ActiveObject(true);
                    item.gameObject.SetActive(false);
                });
            }
            foreach (var item in stickss)
            {
                item.startFill.AddListener(() =>
                {
                    ActiveObject(false);
                });
            }
        }

        /// <summary>
        /// Works in two phases per stick. While the stick is not ready, it records the reported
        /// colour and shows that colour's object for the current stick. It also turns off the
        /// colliders of the colour just placed and turns on the other colour's. Once both colours
        /// are in, dragging is unblocked, the outline is shown, HighlightObject is pointed at the
        /// index and all colliders are disabled. The next call finishes the stick, re-enables every
        /// collider and advances the index.
        /// </summary>
        void ActiveObject(bool redColor)
        {
            if (!readyStickss)
            {
                if (redColor && !readyRed)
                {
                    readyRed = true;
                    ActiveColliders(false,readyRed);
                    objectRed[currentIndex].SetActive(true);
                }
                else if ( !readyBlue)
                {
                    readyBlue = true;
                    ActiveColliders(readyBlue, false);
                    objectBlue[currentIndex].SetActive(true);
                }

                if (readyBlue && readyRed)
                {
                    readyStickss = true;
                    stickss[currentIndex].GetComponent<DragGameObject>().blockDrag = false;
                    stickss[currentIndex].GetComponent<cakeslice.Outline>().eraseRenderer = false;
                    GetComponent<HighlightObject>().IndexJ = currentIndex;
                    GetComponent<HighlightObject>().SetObjectInActive(currentIndex);
                    ActiveColliders(false,false);
                }
            }
            else
            {
                readyStickss = false;
                readyRed = false;
                readyBlue = false;

                stickss[currentIndex].GetComponent<DragGameObject>().blockDrag = true;
                stickss[currentIndex].GetComponent<cakeslice.Outline>().eraseRenderer = true;
                Destroy(stickss[currentIndex].GetComponent<ObjectHight>());
                ActiveColliders(true,true);
                // Trace with three sticks: finishing stick 0 completes a step and moves to 1,
                // finishing stick 1 moves to 2, and finishing stick 2 completes another step while
                // the index stays at 2.
                if (currentIndex == 0)
                {
                    StepsOrderTemplate.instance.SetStepCompleted();
                }
                if (currentIndex < stickss.Length - 1)
                {
                    currentIndex++;
                }
                else
                {
                    StepsOrderTemplate.instance.SetStepCompleted();
                }

            }
        }

        /// <summary>
        /// The first flag drives the colliders of the red fixers and the second drives those of the
        /// blue fixers.
        /// </summary>
        void ActiveColliders(bool redColor ,bool blueColor)
        {
            foreach (var item in fixObjectV1Red)
            {
                item.GetComponent<BoxCollider>().enabled = redColor;
            }
            foreach (var item in fixObjectV1Blue)
            {
                item.GetComponent<BoxCollider>().enabled = blueColor;
            }
        }
    }
}
