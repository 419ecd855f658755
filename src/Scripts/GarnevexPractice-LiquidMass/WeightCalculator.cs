/*
 * Acts as a scale. An entering object with a Weight is locked in place on placeHolder, its weight
 * and unit are read, and the display is tweened up to that value. On completion the result goes to
 * the clipboard, and after a 1.5 second pause ResetTheScale frees the object while Unweighting
 * tweens the display back to zero. havePippette blocks a second object from being weighed until
 * that last tween ends.
 */
using System;
using UnityEngine;
using DG.Tweening;
using TMPro;
using Template;

namespace LiquidDensity
{
    public class WeightCalculator : MonoBehaviour
    {
        [SerializeField]
        private Transform placeHolder;
        private float itemWeight;
        [SerializeField]
        private TextMesh valueText;
        private float weightingValue;
        private Weight weight;
        private FillManager fillManager;
        private string unit;
        public bool isOccupied;
        private Ease inEase = Ease.OutBack;
        private Ease outEase = Ease.InBack;
        DragGameObject dragPipe;
        RepostionObject repostionObject;
        ClampDragObjects clampDrag;

        private void Start()
        {
            corotinePause = new CorotinePause(1.5f, ResetTheScale);
            corotinePause.StartEvents();
        }

        private void OnDestroy()
        {
            corotinePause.OnDestroyEvents();
        }
        void Weighting()
        {
            // OutBack overshoots before settling, so the display briefly passes itemWeight.
            DOTween.To(() => weightingValue , x => weightingValue = x, itemWeight, 1).SetEase(inEase).OnUpdate(()=> 
            {
                valueText.text = weightingValue.ToString("0.00") + " " + unit;
            }).OnComplete(() => 
            {
                GetComponent<Collider>().enabled = false;

                // Water writes an empty-mass reading when capacity is 0 and a full-mass reading
                // otherwise, then completes the step. Other types only write their mass cell.
                if (fillManager.type == MaterialType.Water)
                {
                    if (fillManager.capacity == 0)
                    {
                        ClipBoardManager.instance.WaterEM.text = weightingValue.ToString("0.00");
                    }
                    else
                    {
                        ClipBoardManager.instance.WaterFM.text = weightingValue.ToString("0.00");
                    }
                        
                    StepsOrderManager.instance.SetStepCompleted();
                    StepsOrderManager.instance.NextHintPos();
                }
                else
                {
                    // Example: a reading of 17.50 is written as "15.50".
                    ClipBoardManager.instance.textMassTable[fillManager.type].text = (weightingValue - 2).ToString("0.00");
                    StepsOrderManager.instance.NextHintPos();
                }

                corotinePause.StartCorotinePause();
            });
        }

        CorotinePause corotinePause;
        void ResetTheScale()
        {
            isOccupied = false;
            weight = null;
            fillManager = null;
            itemWeight = 0f;
            unit = "";
            // dragPipe and repostionObject are still set here and release the object's drag lock.
            dragPipe.blockDrag = false;
            repostionObject.activeRepostion = true;
            Unweighting();
        }

        bool havePippette;
        private void OnTriggerEnter(Collider other)
        {
            // Step switching is disabled and tools are activated for any entering collider, before
            // the Weight check.
            if (EventsManager.instance)
            {
                EventsManager.instance.DisableSwitchStepsOrder();
            }
            if (InteractionTools.instance)
            {
                InteractionTools.instance.ActiveAll();
            }
            if (other.GetComponent<Weight>() == null)
            {
                return;
            }
            if (!havePippette)
            {
                havePippette = true;
                weight = other.GetComponent<Weight>();
                weightingValue = 0;
                dragPipe = other.GetComponent<DragGameObject>();
                dragPipe.blockDrag = true;
                repostionObject = other.GetComponent<RepostionObject>();
                repostionObject.activeRepostion = false;
                clampDrag = other.GetComponent<ClampDragObjects>();
                clampDrag.enabled = false;
                fillManager = other.GetComponent<FillManager>();
                isOccupied = true;
                // Cleared so the object no longer counts as being dragged while it sits on the
                // scale.
                dragPipe.isDraging = false;
                itemWeight = weight.GetWeight();
                // The unit enum's name in lower case is the text appended to the reading.
                unit = weight.GetUnit().ToString().ToLower();
                other.transform.position = placeHolder.position;
                Weighting();
            }
        }
        void Unweighting()
        {
            DOTween.To(() => weightingValue , x => weightingValue = x, 0, 1).SetEase(outEase).OnUpdate(() => 
            {
                // The return tween always shows " g" as the unit, whatever unit was read.
                valueText.text = weightingValue.ToString("0.00") + " g"; 
            }).OnComplete(()=> 
            {
                valueText.text = "0.00 g";
                // Another object can be accepted only here, at the end of the return tween.
                havePippette = false;
            });
        }
    }
}
