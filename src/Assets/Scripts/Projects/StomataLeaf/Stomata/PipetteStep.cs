/*
 * Grows the water drop when the pipette is used and reports the step, then grows it further when
 * the cover is fixed.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

namespace StomataLeaf {
    public class PipetteStep : MonoBehaviour {
        [SerializeField]
        private GameObject waterScale;
        [SerializeField]
        private Collider pipetteCollider;

        StepData stepData;
        public bool DragWaterComplete;
        private void Start()
        {
            stepData = GetComponent<StepData>();
        }

        public void DragWaterOn()
        {
            waterScale.transform.DOScale(new Vector3(.15f, .15f, 0.12f), 2f);
            // Disabling the pipette collider stops a second use; the step is reported after 1
            // second, while the 2-second scale is still running.
            pipetteCollider.enabled = false;
            StartCoroutine(GoNext());
            DragWaterComplete = true;
        }

        IEnumerator GoNext()
        {
            yield return new WaitForSeconds(1);
            StepsOrderManager.instance.SetStepCompleted(stepData.eventStepType, stepData.stepIndex);
        }

        public void FixCover() {
            waterScale.transform.DOScale(new Vector3(.25f, .25f, 0.22f), 1f);
        }
    }
}
