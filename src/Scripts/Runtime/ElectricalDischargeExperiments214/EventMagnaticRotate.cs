/*
 * Drives a light-fill effect as this draggable object is lowered toward a collider named
 * otherName, and opens the matching dropdown question afterwards. When a step completes,
 * ChangeRotate reads the current instruction index: at 8 it selects the first FillingSolotion and
 * firstRotate, and at 9 the second FillingSolotion and secoundRotate. While the object stays in
 * the trigger, the vertical gap is turned into a 0 to 1 fill that pushes the selected blend shape
 * up or down. A fill above 0.8 or a fix event calls AfterFix, which shows the dropdown pair for
 * the active question. Leaving the trigger drops the fill to 0.
 */
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;
using UnityEngine.Events;

namespace ElectricalDischargeExperiments214
{
    public class EventMagnaticRotate : MonoBehaviour
    {
        public string otherName;
        public const int stepIndex1 = 8;
        public const int stepIndex2 = 9;

        public EventDropDownQ eventDropDownQ;
        public FillingSolotion lightMoveFirst;
        public FillingSolotion lightMoveSecound;
        public Quaternion firstRotate;
        public Quaternion secoundRotate;
        public float upFilling;
        public float downFilling;
        /// <summary>
        /// The two distances bound the vertical gap, this object's y minus the other's y, inside
        /// which the fill is computed; start is the upper bound and end the lower.
        /// </summary>
        public float startDistanceCompare;
        public float endDistanceCompare;
        public float waitTime;
        RepostionObject repostionObject;
        RotateWhenDrag rotateWhenDrag;
        DragGameObject dragGameObject;
        ClampDragObjects clampDragObjects;
        BoxCollider boxCollider;
        Quaternion oldRotate;
        FixObject fixObject;
        /// <summary>
        /// Chosen by ChangeRotate: true at step 8 uses the first fill and dropdowns, and false at
        /// step 9 uses the second ones.
        /// </summary>
        bool isFirst;
        /// <summary>
        /// Armed by ChangeRotate and cleared by AfterFix, so the fill above 0.8 opens the dropdowns
        /// only once per armed step.
        /// </summary>
        bool doTable;
        void Awake()
        {
            repostionObject = GetComponent<RepostionObject>();
            rotateWhenDrag = GetComponent<RotateWhenDrag>();
            dragGameObject = GetComponent<DragGameObject>();
            clampDragObjects = GetComponent<ClampDragObjects>();
            boxCollider = GetComponent<BoxCollider>();
            fixObject = GetComponent<FixObject>();
            // The rotation at load, cached here.
            oldRotate = transform.rotation;
        }

        // Start is called before the first frame update
        void Start()
        {
            // Uses StepsOrderManager.instance, which that manager assigns in its Awake; for
            // objects in the scene at load, every Awake runs before any Start, so the instance is
            // set by this point.
            StepsOrderManager.instance.OnStepCompleted.AddListener(ChangeRotate);
            fixObject.objectFixedEvent.AddListener(AfterFix);
        }
        private void OnTriggerStay(Collider other)
        {
         
            if (other.name.Equals(otherName)
            && transform.position.y - other.transform.position.y < startDistanceCompare
            && transform.position.y - other.transform.position.y > endDistanceCompare)
            {
                // The fill is 0 at the start distance and 1 at the end distance. Example: start
                // 0.5, end 0.1, gap 0.2 gives 1 - (0.2 - 0.1) / 0.4 = 0.75.
                float fill = 1 - (transform.position.y - (other.transform.position.y + endDistanceCompare)) / (startDistanceCompare - endDistanceCompare);
                if (isFirst)
                {
                    // Scales the fill to a blend-shape weight; with upFilling 100 and a fill of
                    // 0.75 the value is 75.
                    int value = (int)(upFilling * Mathf.Clamp01(fill));
                    if (value % 2 == lightMoveFirst.fillSolotion.GetBlendShapeWeight(lightMoveFirst.indexBlendshape % 2))
                        return;
                    // Increase is called only for odd values above the current weight, while any
                    // value below the current weight calls Decrease.
                    if (value % 2 == 1
                    && value > lightMoveFirst.fillSolotion.GetBlendShapeWeight(lightMoveFirst.indexBlendshape))
                    {
                        lightMoveFirst.Increase(value);
                    }
                    else if (value < lightMoveFirst.fillSolotion.GetBlendShapeWeight(lightMoveFirst.indexBlendshape))
                    {
                        lightMoveFirst.Decrease(value);
                    }


                }
                else
                {
                    int value = (int)(downFilling * Mathf.Clamp01(fill));
                    if (value % 2 == lightMoveSecound.fillSolotion.GetBlendShapeWeight(lightMoveSecound.indexBlendshape % 2))
                        return;
                    if (value % 2 == 1
                    && value > lightMoveSecound.fillSolotion.GetBlendShapeWeight(lightMoveSecound.indexBlendshape))
                    {
                        lightMoveSecound.Increase(value);
                    }
                    else if (value < lightMoveSecound.fillSolotion.GetBlendShapeWeight(lightMoveSecound.indexBlendshape))
                    {
                        lightMoveSecound.Decrease(value);
                    }
                }
                // Opens the dropdowns once the gap is within the last fifth of the range, as long
                // as doTable is still armed.
                if(fill>0.8f&&doTable)
                {
                    AfterFix();
                }
                
            }

        }
        /// <summary>
        /// Any collider leaving the trigger resets the active fill to 0, whatever its name.
        /// </summary>
        private void OnTriggerExit(Collider other)
        {
            if (isFirst)
                lightMoveFirst.Decrease(0);
            else
                lightMoveSecound.Decrease(0);
        }

        /// <summary>
        /// Also subscribed to the fix event, which calls it whether or not doTable is set.
        /// </summary>
        void AfterFix()
        {
            doTable = false;
            if (isFirst)
            {
                eventDropDownQ.tMP_Dropdown1.gameObject.SetActive(true);
                eventDropDownQ.tMP_Dropdown1En.gameObject.SetActive(true);

            }
            else
            {
                eventDropDownQ.tMP_Dropdown2.gameObject.SetActive(true);
                eventDropDownQ.tMP_Dropdown2En.gameObject.SetActive(true);
            }
        }
        IEnumerator HandleBlend(FillingSolotion fillingSolotion, float value, Quaternion rotate, int stepIndex)
        {
            yield return new WaitForSeconds(0.005f);
            rotateWhenDrag.enabled = false;
            boxCollider.isTrigger = false;
            transform.rotation = rotate;
            fillingSolotion.Increase(value);
            yield return new WaitForSeconds(waitTime);
            fillingSolotion.Decrease(0);
            repostionObject.activeRepostion = true;
            repostionObject.enabled = true;
            rotateWhenDrag.enabled = true;
            clampDragObjects.enabled = false;
            dragGameObject.OnMouseUp();
            transform.rotation = oldRotate;
            fixObject.otherName = otherName + " ";
        }

        void ChangeRotate()
        {
            // Reads the instruction index rather than the completed step, and any index other than
            // 8 or 9 leaves every setting as it was.
            switch (ListInstructionsManager.instance.currentIndex)
            {
                case stepIndex1:
                    isFirst = true;
                    doTable = true;
                    rotateWhenDrag.rotationValues = firstRotate;
                    break;
                case stepIndex2:
                    isFirst = false;
                    doTable = true;
                    rotateWhenDrag.rotationValues = secoundRotate;
                    break;

            }
        }
        /// <summary>
        /// These editor context-menu commands store the object's current rotation as the rotation
        /// for the first or the second question.
        /// </summary>
        [ContextMenu("set First Angle")]
        void SetFirstAngle()
        {
            firstRotate = transform.rotation;
        }
        [ContextMenu("set Secound Angle")]
        void SetSecoundAngle()
        {
            secoundRotate = transform.rotation;
        }
    }
}
