/*
 * Manages one lever hook and the stack of weights hung on it. WeightCheck pushes a weight, moves
 * the snap target up and reports the new count to LeverManager. Clicking the hook while inStand
 * pops the top weight, or, if the stack is empty, takes the hook off and zeroes that side's arm.
 * Each change ends with LeverManager.RotateAngle, so the angle and the answer checks stay in step.
 * Clicks are ignored while LeverManager.isBlock is set.
 */
using System.Collections;
using System.Collections.Generic;
using Template;
using TMPro;
using UnityEngine;

namespace LawOfTheLever
{
    public class WeightManager : MonoBehaviour
    {
        /// <summary>
        /// Last-in-first-out stack of weights; count must match its Count because removal uses
        /// index count - 1.
        /// </summary>
        [HideInInspector] public List<FixObjectV1> weightStack = new List<FixObjectV1>();

        /// <summary>
        /// indexHookFix picks which fixObjectData entry on every weight belongs to this hook.
        /// </summary>
        public int stepIndexWeight, count, indexHookFix;
        public string sizeType;
        public GameObject countPanel;
        public TextMeshProUGUI countText;
        public FixObjectV1[] weight;
        public Transform[] newPosition;
        public Transform parent;
        /// <summary>
        /// isLeft decides which LeverManager side this hook's count and arm feed into.
        /// </summary>
        public bool inStand,isLeft;

        private void OnMouseDown()
        {
            if (LeverManager.instance.isBlock)
                return;

            if (inStand)
            {
                if (weightStack.Count > 0)
                {
                    // The top weight is released: dragging and repositioning are turned back on,
                    // it is unfixed from this hook and it is put under parent.
                    var currentWeight = weightStack[count - 1];

                    currentWeight.GetComponent<DragGameObject>().blockDrag = false;
                    currentWeight.GetComponent<RepostionObject>().activeRepostion = true;
                    currentWeight.GetComponent<RepostionObject>().enabled = true;
                    currentWeight.GetComponent<WeightElement>().isFix = false;
                    currentWeight.fixObjectData[indexHookFix].isFixed = false;
                    currentWeight.transform.parent = parent;
                    weightStack.RemoveAt(count - 1);
                    count--;
                    SetCount(count);
                    EnableCounter(true);
                    SetPos();
                    // removeWeight is true so LeverManager recomputes the torques without changing
                    // its hook count.
                    LeverManager.instance.RotateAngle(isLeft,false,true,false);
                }
                else
                {
                    // With no weights left, a click removes the hook itself. Locking every
                    // weight's fix point on this hook stops weights from snapping to it while it
                    // is off the stand.
                    inStand = false;
                    ResetAmount();
                    EnableCounter(false);
                    BlockFixWeight(true);
                    StartCoroutine(ActiveTrigger());
                    LeverManager.instance.ResetToInitHook(gameObject);
                    LeverManager.instance.RotateAngle(isLeft, false, false, true);
                }
            }
            else
            {
                // Off the stand, pressing disables the weights' colliders; OnMouseUp turns them
                // back on only at stepIndexWeight.
                for (int i = 0; i < weight.Length; i++)
                {
                    weight[i].GetComponent<BoxCollider>().enabled = false;
                }
            }
        }
        private void OnMouseUp()
        {
            if (ListInstructionsManager.instance.currentIndex == stepIndexWeight)
            { 
                for (int i = 0; i < weight.Length; i++)
                {
                    weight[i].GetComponent<BoxCollider>().enabled = true;
                }
            }
        }
        /// <summary>
        /// index refers to the weight just fixed here. Example: count goes from 0 to 1, the snap
        /// target moves to newPosition[1] and LeverManager gets a side count of 1. count is
        /// incremented before SetPos so the next weight snaps one slot higher.
        /// </summary>
        public void WeightCheck(int index)
        {
            count++;
            SetPos();
            SetCount(count);
            EnableCounter(true);
            weight[index].GetComponent<WeightElement>().isFix = true;
            weightStack.Add(weight[index]);
            LeverManager.instance.RotateAngle(isLeft, false, false, false);
        }
        public void BlockFixWeight(bool block)
        {
            for (int i = 0; i < weight.Length; i++)
            {
                weight[i].fixObjectData[indexHookFix].isFixed = block;
            }
        }
        public void EnableCounter(bool active)
        {
            countPanel.SetActive(active);
            // The label includes the hook itself: count 2 and weightAmount 50 give (2+1)*50 = 150,
            // followed by sizeType.
            countText.text = ((count + 1) * LeverManager.instance.weightAmount).ToString() + sizeType;
            if (active)
            {
                GetComponent<HighlightObject>().SetObjectActive();
            }
            else
            {
                GetComponent<HighlightObject>().SetObjectInActive(0);
            }
        }
        void SetPos()
        {
            for (int i = 0; i < weight.Length; i++)
            {
                // Once count reaches newPosition.Length, the snap target keeps the last slot it
                // was given.
                if (count < newPosition.Length)
                    weight[i].fixObjectData[indexHookFix].fixOtherPos = newPosition[count];
            }
        }
        void SetCount(int count)
        {
            if (isLeft)
            {
                LeverManager.instance.countLeftweight = count;
            }
            else
            {
                LeverManager.instance.countRightweight = count;
            }
        }
        void ResetAmount()
        {
            if (isLeft)
            {
                LeverManager.instance.leftAmount = 0;
            }
            else
            {
                LeverManager.instance.rightAmount = 0;
            }
        }
        IEnumerator ActiveTrigger()
        {
            yield return new WaitForSeconds(.1f);
            // Re-enables the drag trigger 0.1 seconds after the hook is removed.
            GetComponent<EditColliderWhenDrag>().active = true;
        }
    }
}
