/*
 * Handles placing the filter paper on the scale and emptying it into a beaker. When FixObject
 * reports the paper fixed, PinFilterPaper locks dragging and enables the EventAfterSpoon collider.
 * It then snaps the paper to weightPoint, plays a short run of random readings that settles on
 * weight, and completes a FillPaper step. Once isWeigh is set, touching a Collector named
 * BeakerName that holds this paper's first material shows the contents in the beaker. The scale is
 * zeroed, the paper moves to emptyPoint and the beaker's step is completed; the paper is disabled
 * three seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SpoonCollector;
using TMPro;
using Template;

namespace SolubilityConcept {
    public class FilterPaper : MonoBehaviour {
        public float weight;
        public string BeakerName;

        public GameObject soulInBeaker;

        public GameObject soulInFilterPaper;

        public ParticleSystem particleSystem;

        public Transform weightPoint;

        public Transform emptyPoint;

        public TextMeshProUGUI weightText;

        public Collider scaleCollider;

        public EventAfterSpoon eventAfterSpoon;
        public bool isWeigh;
        FixObject fixObject;

        StepDataArray stepDataArray;

        DragGameObject dragGameObject;

        RepostionObject repostionObject;

        CollectorMaterial [ ] soulInCollector;
        /// <summary>
        /// The nameSoul of this object's own first collector material, compared with the beaker's
        /// materials on contact.
        /// </summary>
        string soulInMaterial;

        private void Awake () {

            fixObject = GetComponent<FixObject> ();
            stepDataArray = GetComponent<StepDataArray> ();
            dragGameObject = GetComponent<DragGameObject> ();
            repostionObject = GetComponent<RepostionObject> ();
            soulInMaterial= GetComponent<Collector>().Materials[0].nameSoul;
        }


        void Start () {
            fixObject.objectFixedEvent.AddListener (PinFilterPaper);

        }

        void PinFilterPaper () {

            dragGameObject.blockDrag = true;
            repostionObject.enabled = false;
            eventAfterSpoon.GetComponent<BoxCollider>().enabled = true;
            if(scaleCollider)
            scaleCollider.enabled=false;

            transform.position=weightPoint.position;
            // Makes the new rest position the scale, so repositioning returns the paper there.
            repostionObject.SetInitPostion(transform.position);
            StartCoroutine(weightNumber());

            if(StepsOrderManager.instance.CurrentEvventType()==EventStepType.FillPaper){
                StartCoroutine (NextStep (stepDataArray,false));
            }
        }

        void OnTriggerEnter (Collider other) {
            // isWeigh is set by EventAfterSpoon when the collector reaches its maximum uses.
            if (other.GetComponent<Collector>() && other.name.Equals (BeakerName) && isWeigh) {

                soulInCollector = other.GetComponent<Collector> ().Materials;
                // Every beaker material with a matching name runs the whole block.
                foreach (CollectorMaterial item in soulInCollector) {
                    if(item.nameSoul==soulInMaterial){
                    soulInBeaker.SetActive (true);
                   
                    repostionObject.enabled = false;
                    dragGameObject.blockDrag = true;
                    eventAfterSpoon.currentWeight = 0;
                    weightText.text = "00.00";
                    transform.position = emptyPoint.position;

                    if (particleSystem)
                        particleSystem.Play ();
                        
            
                    soulInFilterPaper.SetActive (false);

                    // The beaker is released for dragging once the paper has been emptied into it.
                    other.GetComponent<DragGameObject> ().blockDrag = false;

                    StartCoroutine (NextStep (other.GetComponent<StepDataArray> (),true));

                    }
                }

            }
        }
        /// <summary>
        /// The step of the StepDataArray passed in is completed at once. Only after 3 seconds is
        /// this object deactivated, and only if disableGameObject is true.
        /// </summary>
        IEnumerator NextStep (StepDataArray stepDataArray,bool disableGameObject) {
            StepData stepData = stepDataArray.getStepData ();

            StepsOrderManager.instance.SetStepCompleted (stepData.eventStepType, stepData.stepIndex);
            stepDataArray.getStepData ().isEnd = true;
            yield return new WaitForSeconds (3);
            if(disableGameObject)
            gameObject.SetActive (false);

        }

        IEnumerator weightNumber () {
            yield return new WaitForSeconds (0.1f);
            // Shows three random readings 0.1 seconds apart, below 80% or 120% of weight, before
            // the exact value. For example, weight 5 gives values in 0–4, then 0–6, then 0–4.
            weightText.text = Random.Range (0, weight - weight * 0.2f).ToString ("f2");
            yield return new WaitForSeconds (0.1f);
            weightText.text = Random.Range (0, weight + weight * 0.2f).ToString ("f2");
            yield return new WaitForSeconds (0.1f);
            weightText.text = Random.Range (0, weight - weight * 0.2f).ToString ("f2");
            yield return new WaitForSeconds (0f);
            weightText.text = weight.ToString ("f2");
        }

    }
}
