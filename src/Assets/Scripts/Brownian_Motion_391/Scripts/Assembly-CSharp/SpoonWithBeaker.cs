/*
 * Mixes a spoonful of material into a beaker and counts finished mixes across all beakers. The
 * trigger only reacts when the entering spoon's first collected material has the same name as this
 * beaker's metal, and only once. On a match it locks the beaker, plays the spatula mix animation,
 * and starts two-second delayed tweens of the dissolving solid and, optionally, the water colour.
 * When the animation ends it fires doneMix, restores repositioning a second later and bumps a
 * static counter shared by every beaker. The third finished beaker completes the current step
 * through StepsOrderManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;


namespace SolubilityConcept
{
    public class SpoonWithBeaker : MonoBehaviour
    {
        public Transform soulInBeaker;
        public Transform finalScaleAndPos;
        public UnityEvent doneMix;

        public Material changeMaterial;
        public SkinnedMeshRenderer water;
        public bool isChangeColor;

        /// <summary>
        /// Shared by all instances; reset to zero in every Awake and OnDestroy, so each scene load
        /// counts from zero.
        /// </summary>
        static int beakerNumberUsed;
        private SpoonCollector.MaterialType materialType;
        private StepDataArray stepDataArray;
        private Template.SpatulaMixAnmation spatulaMixAnmation;
        private Template.RepostionObject repostionObject;
        private Template.DragGameObject dragGameObject;

        /// <summary>
        /// Makes the trigger one-shot, so a second spoon entry does nothing.
        /// </summary>
        private bool isUsed;
        void OnDestroy()
        {
            beakerNumberUsed = 0;
        }
        private void Awake()
        {
            beakerNumberUsed = 0;
            materialType = GetComponent<SpoonCollector.MaterialType>();
            stepDataArray = GetComponent<StepDataArray>();
            dragGameObject = GetComponent<Template.DragGameObject>();
            repostionObject = GetComponent<Template.RepostionObject>();
            spatulaMixAnmation = GetComponent<Template.SpatulaMixAnmation>();
        }

        private void OnTriggerEnter(Collider other)
        {
            // The entering collider must carry a SpoonCollector.Collector with at least one
            // material.
            if (other.GetComponent<SpoonCollector.Collector>().Materials[0].
                nameSoul.Equals(materialType.nameMetal) && !isUsed)
            {
                Template.EventsManager.instance.DisableSwitchStepsOrder();
                isUsed = true;

                dragGameObject.blockDrag = true;

                repostionObject.enabled = false;

                Template.InteractionTools.instance.ActiveAll();

                spatulaMixAnmation.PlayMixAnimation(AnimationEnd);

                StartCoroutine(ChangeScale());
                if (isChangeColor)
                {
                    StartCoroutine(ChangeMaterial());
                }

            }
        }

        private void AnimationEnd()
        {
            spatulaMixAnmation.StopAnimation();
            spatulaMixAnmation.enabled = false;
            doneMix.Invoke();
            StartCoroutine(RepoEnable());
            beakerNumberUsed++;
            // With three beakers, the third call to AnimationEnd from any of them sees 3 and
            // completes the step.
            if (beakerNumberUsed >= 3)
            {
                NextStep();
            }
        }

        IEnumerator RepoEnable()
        {
            yield return new WaitForSeconds(1);
            repostionObject.enabled = true;
        }
        private void NextStep()
        {
            StepData data = stepDataArray.getStepData();
            StepsOrderManager.instance.SetStepCompleted(data.eventStepType, data.stepIndex);
            // Runs after the completion request so the next getStepData call moves past this
            // record.
            stepDataArray.getStepData().isEnd = true;
        }
        IEnumerator ChangeMaterial()
        {
            yield return new WaitForSeconds(2);
            water.material = changeMaterial;
            Color c = water.material.color;
            // Only the alpha is replaced before the colour tween runs for 6 seconds.
            c.a = 0.6470588f;
            water.material.DOColor(c, 6);
        }
        IEnumerator ChangeScale()
        {
            yield return new WaitForSeconds(2);
            // Scale and world Y both tween for 4 seconds toward the target transform.
            soulInBeaker.DOScale(finalScaleAndPos.localScale, 4);
            soulInBeaker.DOMoveY(finalScaleAndPos.position.y, 4);
        }
    }
}
