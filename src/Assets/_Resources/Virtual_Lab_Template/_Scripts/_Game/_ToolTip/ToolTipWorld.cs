/*
 * Shows a world-space tooltip object after the pointer hovers over this collider for a number of
 * frames, and hides it after a delay on exit or release. OnMouseOver counts count down on each
 * hovered frame. ResetCount refills it from countLate. ActivtAfter applies the visibility change
 * after waiting the given seconds.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

namespace Template
{
    public class ToolTipWorld : MonoBehaviour
    {
        [SerializeField] GameObject toolTipObject;
        [SerializeField] float exitTime;
        DragGameObject dragGameObject;
        public bool activeTip = true;
        /// <summary>
        /// Hover frames needed before the tooltip appears; with 30, it shows on about the 30th
        /// consecutive OnMouseOver call.
        /// </summary>
        [SerializeField] int countLate = 30;
        int count;

        private void Awake()
        {
            dragGameObject = GetComponent<DragGameObject>();
        }
        private void Start()
        {
            ResetCount();
        }

        private void OnMouseDown()
        {
            if (!activeTip)
            {
                return;
            }
            toolTipObject.SetActive(true);
        }
        private void OnMouseUp()
        {
            ResetCount();
            // Hides the tooltip one second after release; activeTip is not checked here.
            StartCoroutine(ActivtAfter(false, 1));
        }
        private void OnMouseOver()
        {
            if (!activeTip)
            {
                return;
            }

            if (ListInstructionsManager.instance.IsToolsStep)
            {
                return;
            }

            // While the object is being dragged the tooltip is hidden at once and the countdown
            // does not advance.
            if (dragGameObject && dragGameObject.isDraging)
            {
                toolTipObject.SetActive(false);
                return;
            }

            count--;
            if (count <= 0)
            {
                toolTipObject.SetActive(true);
            }
        }

        private void OnMouseExit()
        {
            if (!activeTip)
            {
                return;
            }
            ResetCount();
            StartCoroutine(ActivtAfter(false, exitTime));
        }




        void ResetCount()
        {
            count = countLate;
        }

        IEnumerator ActivtAfter(bool value, float time)
        {
            yield return new WaitForSeconds(time);
            toolTipObject.SetActive(value);
        }

    }
}
