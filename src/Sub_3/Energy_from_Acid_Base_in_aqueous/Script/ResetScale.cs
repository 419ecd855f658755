/*
 * Serves as the scale's tare button and tracks the filter paper on the pan. The first click zeroes
 * the scale, disables its collider, plays a sound and completes the step. After that,
 * DragFilterPaper shows a negative reading when the paper is lifted, or the collected material's
 * weight when it is set down.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Template;
using UnityEngine;

namespace EndothermicAndExothermicReactions84 {
    public class ResetScale : MonoBehaviour {
        public SpoonCollector.Collector collector;
        public SpoonCollector.WeightForMaterial weightwith;
        StepDataArray stepDataArray;
        bool isPress;
        bool isRotate;

        void Awake () {
            stepDataArray = GetComponent<StepDataArray>();
        }
        void OnMouseDown () {
            // isPress limits the tare to one click, and disabling the collider also stops further
            // OnMouseDown calls.
            if (!isPress) {
                isPress = true;
                ScaleWeight.instance.ResetWeight();
                GetComponent<BoxCollider>().enabled = false;
                GetComponent<AudioSource>().Play();
                // Without a StepDataArray, the click only tares the scale.
                if (stepDataArray) {
                    NextStep();
                }
            }
        }
        void NextStep () {
            var data = stepDataArray.getStepData();
            StepsOrderManager.instance.SetStepCompleted(data.eventStepType, data.stepIndex);

            stepDataArray.getStepData().isEnd = true;
        }
        /// <summary>
        /// Does nothing before the tare. Lifting the paper shows minus the accumulated tare total.
        /// Lowering it sets the target to the used share of the material, for example weight 10
        /// with 3 of 5 uses gives 6, unless SetRotateEmpty has run.
        /// </summary>
        public void DragFilterPaper (bool isUp) {
            if (isPress) {
                if (isUp) {
                    ScaleWeight.instance.ResetWeightMins();
                } else {
                    if (!isRotate) {
                        ScaleWeight.instance.ChangeWeight(weightwith.weight * collector.Materials[0].numUsed / collector.Materials[0].maxNumUsed);

                    }
                }

            }
        }
        public void SetRotateEmpty () {
            isRotate = true;
        }
        public void DecreseScale (Transform objectTransform) {
            StartCoroutine(GoDecreseScale(objectTransform));
        }
    
        IEnumerator GoDecreseScale (Transform objectTransform) {
            // Waits 2 seconds, then a DOTween shrinks the object to zero over 4 seconds.
            yield return new WaitForSeconds(2f);
            objectTransform.DOScale(Vector3.zero, 4);
        }
    }

}
