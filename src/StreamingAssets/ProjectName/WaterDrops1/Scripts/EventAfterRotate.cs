/*
 * Links a pour-by-rotating object's RotateToEmpty events to its liquid level. When filling starts,
 * fillAmount is added or removed; when it ends, a chosen step can be completed. The change goes to
 * a LiquidManager if one is on this GameObject, otherwise to a FillingSolotion. Ending a drag
 * while the object is rotating hides the optional tip.
 */
using Liquid;
using UnityEngine;

namespace WaterDrops1
{
    public class EventAfterRotate : MonoBehaviour
    {
        public float fillAmount;
        public bool isIncrease;
        public bool isTakeStepDataArray;
        public int stepIndex;
        [Header("optional")]
        public GameObject tip;
        private LiquidManager liquid;
        private Template.DragGameObject dragGameObject;
        private Template.FillingSolotion fillingSolotion;
        [Header("if not assign automatic take in this object")]
        public Template.RotateToEmpty rotateToEmpty;

        private void Awake()
        {
            liquid = GetComponent<LiquidManager>();
            dragGameObject = GetComponent<Template.DragGameObject>();
            fillingSolotion = GetComponent<Template.FillingSolotion>();
            // A RotateToEmpty assigned in the inspector takes priority; otherwise the one on this
            // object is used.
            if (!rotateToEmpty)
            {
                rotateToEmpty = GetComponent<Template.RotateToEmpty>();
            }
        }

        private void Start()
        {
            // Without a RotateToEmpty nothing is subscribed. With one, the drag listener expects a
            // DragGameObject on this object.
            if (rotateToEmpty)
            {
                rotateToEmpty.startFill.AddListener(RunSolotion);
                rotateToEmpty.endFill.AddListener(GoNextStep);
                dragGameObject.onEndDrag.AddListener(() =>
                {
                    if (rotateToEmpty.isRotateNow && tip)
                    {
                        tip.SetActive(false);
                    }
                });
            }
        }

        private void RunSolotion()
        {
            // LiquidManager takes precedence over FillingSolotion. If neither exists, the call
            // does nothing.
            if (isIncrease)
            {
                if (liquid)
                {
                    liquid.Increase(fillAmount);
                    return;
                }
                if (fillingSolotion)
                {
                    fillingSolotion.Increase(fillAmount);
                    return;
                }
            }
            else
            {
                if (liquid)
                {
                    liquid.Decrease(fillAmount);
                    return;
                }
                if (fillingSolotion)
                {
                    fillingSolotion.Decrease(fillAmount);
                    return;
                }
            }

        }

        /// <summary>
        /// Acts on the DragGameObject passed in, not on the cached one; the parameter has the same
        /// name as the field and hides it.
        /// </summary>
        public void EnableDrag(Template.DragGameObject dragGameObject)
        {
            dragGameObject.blockDrag = false;
        }



        private void GoNextStep()
        {
            // The step given by stepIndex is completed only when isTakeStepDataArray is set.
            if (isTakeStepDataArray)
            {
                Template.StepsOrderTemplate.instance.SetStepCompleted(stepIndex);
            }
        }
    }
}
