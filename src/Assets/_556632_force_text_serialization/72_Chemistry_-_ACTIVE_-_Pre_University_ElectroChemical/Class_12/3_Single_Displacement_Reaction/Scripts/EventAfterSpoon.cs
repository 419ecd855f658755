/*
 * Reacts to the sibling Spoon's events. On onOut during a FillBeaker step, it marks the first
 * material of a spoon entry's collector as done, disables its own BoxCollider and reports the
 * current step record to StepsOrderManager. On the first onFill, it flags RotateToEmpty as filled
 * and shrinks mainSoul.
 */
using UnityEngine;
using SpoonCollector;
using Template;
namespace SingleDisplacementReaction82
{
    public class EventAfterSpoon : MonoBehaviour
    {
        [SerializeField] Transform mainSoul;
        [SerializeField] float waitTime;
        Spoon spoon;
        StepDataArray stepDataArray;
        /// <summary>
        /// This private field is never assigned, so it stays 0 and the first spoonsData entry is
        /// used.
        /// </summary>
        int IndexStepWithSpoon;
        bool isFill;

        private void Awake()
        {
            spoon = GetComponent<Spoon>();
            stepDataArray = GetComponent<StepDataArray>();
        }

        private void Start()
        {
            spoon.onOut.AddListener(Fill);
            spoon.onFill.AddListener(DecreaseSoul);
        }


        void Fill(Color color)
        {
            if (StepsOrderManager.instance.CurrentEvventType() == EventStepType.FillBeaker)
            {
                spoon.spoonsData[IndexStepWithSpoon].collector.Materials[0].isDone = true;
                GetComponent<BoxCollider>().enabled = false;
                NextStep();
            }
        }

        void DecreaseSoul()
        {
            if (isFill == false)
            {
                GetComponent<RotateToEmpty>().isFill = true;
                // Divides every axis by 1.1; for example, a scale of 1.1 becomes 1.0. isFill makes
                // this happen only once.
                mainSoul.localScale /= 1.1f;
                isFill = true;
            }
        }

        void NextStep()
        {
            StepData stepData = stepDataArray.getStepData();
            StepsOrderManager.instance.SetStepCompleted(stepData.eventStepType, stepData.stepIndex);
            // The second lookup returns the record just reported, because it is not yet ended, and
            // flags it so the next lookup advances.
            stepDataArray.getStepData().isEnd = true;
        }

    }

}
