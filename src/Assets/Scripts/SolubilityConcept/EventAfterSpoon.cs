/*
 * Animates a scale readout as spoonfuls are delivered. The Spoon's onOut event calls Weight, which
 * acts only during a Weighting or RepeateWeight step. It sets a target from the current entry's
 * item weight and its collector's use count, and Update then counts currentWeight up at
 * speedWeight per second until it reaches that target. When a collector hits its maximum uses, the
 * scale collider is turned off, the item is freed for dragging and marked weighed, and the index
 * moves on to the next spoon entry; in a Weighting step the step is also completed. ResetWieght
 * and ChangeWeight let other objects clear the display or give it a new target.
 */
using UnityEngine;
using Template;
using SpoonCollector;
using TMPro;
namespace SolubilityConcept {
    public class EventAfterSpoon : MonoBehaviour {

        public float speedWeight;

        public float weightFilterPaper;

        public TextMeshProUGUI weightText;

        Spoon spoon;
        /// <summary>
        /// Indexed in step with spoon.spoonsData by IndexStepWithSpoon.
        /// </summary>
        [SerializeField] GameObject [] activeDarg;

        bool isWeight;

        /// <summary>
        /// The current entry in activeDarg and spoonsData. It advances only when a collector
        /// reaches maxNumUsed and a later entry exists.
        /// </summary>
        int IndexStepWithSpoon;
        public float currentWeight;
        public float itemWeight;
        private StepDataArray stepDataArray;

        void Awake () {
            stepDataArray = GetComponent<StepDataArray> ();
            spoon = GetComponent<Spoon> ();
        }
        void Start () {
            spoon.onOut.AddListener (Weight);
        }

        void Update () {
            if (isWeight) {
                // currentWeight can overshoot the target by up to one frame's step before the else
                // branch shows the final text.
                if (currentWeight < itemWeight) {
                    currentWeight += Time.deltaTime * speedWeight;
                    weightText.text = currentWeight.ToString ("f2");
                } else {
                    // The final text is the whole-number part of currentWeight followed by
                    // weightFilterPaper in ".00" format. For example, 12.03 and 0.45 give "12" +
                    // ".45" = "12.45".
                    weightText.text = currentWeight.ToString ("f0") + weightFilterPaper.ToString (".00");
                    isWeight = false;
                }
            }
        }

        void Weight (Color color) {

            if (StepsOrderManager.instance.CurrentEvventType () == EventStepType.Weighting || StepsOrderManager.instance.CurrentEvventType() == EventStepType.RepeateWeight) {
            Collector collector = spoon.spoonsData [IndexStepWithSpoon].collector;

            if (collector.numUsed <= collector.maxNumUsed) {

                GameObject item=activeDarg[IndexStepWithSpoon];

                    // Each use adds half the item's weight. For example, weight 10 after 3 uses
                    // gives a target of 15.
                    itemWeight = item.GetComponent<WeightForMaterial>().weight * collector.numUsed / 2;

                    isWeight = true;

                    collector.Materials [ 0 ].isDone = false;
                    if (collector.numUsed == collector.maxNumUsed) {
                        GetComponent<BoxCollider> ().enabled = false;
                        item.GetComponent <DragGameObject> ().blockDrag = false;
                        item.GetComponent <RepostionObject> ().enabled = true;
                        item.GetComponent <FilterPaper> ().isWeigh = true;
                        item.GetComponent <RotateToEmpty> ().isFill = true;
                        spoon.spoonsData [IndexStepWithSpoon].soultionInCollector.transform.localScale *= 1.5f;
                        // Before the index moves on, this collector is pushed above its maximum
                        // and the next one starts at zero. On the last entry the index stays where
                        // it is.
                        if (IndexStepWithSpoon < activeDarg.Length - 1) {
                            spoon.spoonsData [IndexStepWithSpoon].collector.numUsed++;
                            spoon.spoonsData [IndexStepWithSpoon+1].collector.numUsed=0;
                            IndexStepWithSpoon++;
                        }
                        // RepeateWeight steps are not completed here.
                        if (StepsOrderManager.instance.CurrentEvventType () == EventStepType.Weighting) {
                            NextStep ();
                        }
                    }
                }
            }
        }
        void NextStep () {
            StepData stepData = stepDataArray.getStepData ();
            StepsOrderManager.instance.SetStepCompleted (stepData.eventStepType, stepData.stepIndex);
            stepDataArray.getStepData ().isEnd = true;

        }

        public void ResetWieght () {
            currentWeight = 0;
            itemWeight = 0;
            isWeight = false;
            weightText.text = 0.ToString ("00.00");
        } 

        public void ChangeWeight(GameObject filterPaper){
            // Only a filter paper that has been weighed and is free to drag sets the target to its
            // own weight. currentWeight is not reset, so counting goes on from its present value.
            if (filterPaper.GetComponent<FilterPaper>().isWeigh && ! filterPaper.GetComponent<DragGameObject>().blockDrag)
            {   
                itemWeight=filterPaper.GetComponent<SpoonCollector.WeightForMaterial>().weight;
                isWeight = true;
            }
        }
    }
}
