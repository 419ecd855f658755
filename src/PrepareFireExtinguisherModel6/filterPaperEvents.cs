/*
 * Handles the filter paper. When the spoon empties out, the paper's weight becomes endWeight on
 * both Weight and ObjectsWeight. When clicked after weighing, the paper switches once to the
 * folded mesh and moves the soda onto a target pose. ResetValueFilterPaper later frees it for
 * dragging again.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;
using UnityEngine.Events;
using SpoonCollector;
using CalculateWeight;
using Weight = CalculateWeight.Weight;

namespace PrepareFireExtinguisherModel6
{
    public class filterPaperEvents : MonoBehaviour
    {
        public Spoon spoon = default;
        public ObjectsWeight objectsWeight = default;
        public float endWeight = default;
        public Mesh foldedFilterPaper = default;
        public Transform soda = default;
        public Transform sodaTransformForFolded = default;
        public Vector3 rotateFolded = default;
        public float waitTimeReset = default;
        Weight weight;
        bool isWheght;
        bool done;
        public bool IsWheght
        {
            get { return isWheght; }
            set { isWheght = value; }
        }
        void Awake()
        {
            weight = GetComponent<Weight>();
            // HandleWeight ignores the colour that the event passes.
            spoon.onOut.AddListener(HandleWeight);
        }
        private void OnMouseDown()
        {
            if (!IsWheght) return;
            // done makes the folding one-time, and IsWheght must first be set by other code.
            if (done) return;
            GetComponent<MeshFilter>().mesh = foldedFilterPaper;
            transform.rotation = Quaternion.Euler(rotateFolded);
            // Only position and localScale are copied from the target, so soda keeps its own
            // rotation.
            soda.position = sodaTransformForFolded.position;
            soda.localScale = sodaTransformForFolded.localScale;
            done = true;
        }
        void HandleWeight(Color color)
        {
            weight.weight = endWeight;
            objectsWeight.itemWeight = endWeight;
        }
        public void ResetValueFilterPaper()
        {
            StartCoroutine(ResetValueFilter());
        }
        IEnumerator ResetValueFilter()
        {
            // Repositioning and dragging come back only after waitTimeReset seconds.
            yield return new WaitForSeconds(waitTimeReset);
            GetComponent<RepostionObject>().enabled = true;
            GetComponent<RepostionObject>().activeRepostion = true;
            GetComponent<DragGameObject>().blockDrag = false;

        }
    }
}
