/*
 * Animates a scale reading when a spoon is taken out and drives the weighing steps in order. The
 * spoon's onOut event starts Weight, which runs only during a Weighting step. Weight reads the
 * target weight from the filter paper at IndexStepWithSpoon and sets isWeight, so Update counts
 * the display up to that weight. When the current collector reaches its use limit, Weight locks
 * the step and waits three seconds. It then returns the paper to its slot, moves on to the next
 * spoon entry and reports the step complete.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using SpoonCollector;
using Template;

namespace CombinationReaction
{
    public class EventAfterSpoon : MonoBehaviour
    {
        public TextMeshProUGUI weightText;
        public float speedWeight = 10;
        public float weightFilterPaper = 0;
        Spoon spoon;
        StepDataArray stepDataArray;
        [SerializeField]
        private GameObject[] activeDarg;
        [SerializeField]
        private Transform[] activeDargPosition;
        bool isWeight = false;
        /// <summary>
        /// Indexes spoon.spoonsData, activeDarg and activeDargPosition together, so the three
        /// arrays must line up entry for entry.
        /// </summary>
        int IndexStepWithSpoon = 0;
       public  float currentWeight = 0;
     public    float itemWeight = 0;

        void Awake()
        {
            spoon = GetComponent<Spoon>();
            stepDataArray = GetComponent<StepDataArray>();
        }

        void Start()
        {
            spoon.onOut.AddListener(StartWeight);
        }

        private void Update()
        {
            if (isWeight)
            {
                if (currentWeight < itemWeight)
                {
                    // Example: with itemWeight 5 and speedWeight 10, the display reaches 5 in
                    // about half a second.
                    currentWeight += Time.deltaTime * speedWeight;
                    weightText.text = currentWeight.ToString("f2");
                }
                else
                {
                    // This joins text, not numbers. A count that stops at 5.12 with
                    // weightFilterPaper 0.5 shows "5" followed by ".50", giving "5.50".
                    weightText.text = currentWeight.ToString("f0") + weightFilterPaper.ToString(".00");
                    currentWeight = 0;
                    isWeight = false;
                }
            }
        }

        void StartWeight(Color color)
        {
            StartCoroutine(Weight());
        }

        IEnumerator Weight()
        {
            if (StepsOrderManager.instance.CurrentEvventType() == EventStepType.Weighting)
            {
                Collector collector = spoon.spoonsData[IndexStepWithSpoon].collector;
                // Once numUsed has been pushed past maxNumUsed below, later spoon exits for this
                // entry are ignored.
                if (collector.numUsed <= collector.maxNumUsed)
                {
                    GameObject filterPaper = activeDarg[IndexStepWithSpoon];
                    itemWeight = filterPaper.GetComponent<SpoonCollector.WeightForMaterial>().weight;

                    isWeight = true;
                    collector.Materials[0].isDone = true;

                    if (collector.numUsed == collector.maxNumUsed)
                    {
                        if(EventsManager.instance)
                        EventsManager.instance.DisableSwitchStepsOrder();
                        GetComponent<BoxCollider>().enabled = false;
                        filterPaper.GetComponent<FilterPaper>().isWeigh = true;

                        // The three-second wait lets the count-up in Update finish before the
                        // paper is moved and the step is reported.
                        yield return new WaitForSeconds(3);
                        GetComponent<DragGameObject>().blockDrag = true;
                        filterPaper.transform.position = activeDargPosition[IndexStepWithSpoon].position;

                        filterPaper.GetComponent<FilterPaper>().repostionObject.SetInitPostion(filterPaper.transform.position);
                        filterPaper.GetComponent<RepostionObject>().enabled = true;
                        if (IndexStepWithSpoon < spoon.spoonsData.Length - 1)
                        {
                            // Raising the finished collector above its limit closes it, and
                            // zeroing the next collector opens it. On the last entry neither
                            // happens and the index stays put.
                            spoon.spoonsData[IndexStepWithSpoon].collector.numUsed++;
                            spoon.spoonsData[IndexStepWithSpoon + 1].collector.numUsed = 0;
                            IndexStepWithSpoon++;

                        }

                        weightText.text = "0.00";
                        NextStep();


                    }


                }
            }
        }

        void NextStep()
        {
            // Reports the step described by this object's StepDataArray. StepsOrderManager ignores
            // the report if that step is not the current one.
            StepData step = stepDataArray.getStepData();

            StepsOrderManager.instance.SetStepCompleted(step.eventStepType, step.stepIndex);
            stepDataArray.getStepData().isEnd = true;
        }

    }

}
