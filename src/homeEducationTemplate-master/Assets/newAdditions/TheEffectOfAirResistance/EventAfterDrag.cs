/*
 * Coordinates a group of parachutes. While one falls, the others' box colliders are off. After
 * each landing, GoNextFirst re-enables colliders of those still waiting and completes either the
 * first-landing step (once) or, when all have landed, the all-landed step.
 */
using UnityEngine;
using Template;

namespace TheEffectOfAirResistance59
{
    public class EventAfterDrag : MonoBehaviour
    {
        [SerializeField] private GameObject[] parachots;

        [SerializeField] private StepDataArray stepDataArrayFirst;

        [SerializeField] private StepDataArray stepDataArrayAll;


        [SerializeField] bool isFirstDone;
        [SerializeField] bool pass;


        public void DisableBoxColliderForAll(BoxCollider boxCollider)
        {
            foreach (GameObject p in parachots)
            {
                BoxCollider box = p.GetComponent<BoxCollider>();
                // The falling parachute's own collider is skipped, so it stays enabled.
                if (!boxCollider.Equals(box))
                    box.enabled = false;
            }
        }

        public void GoNextFirst()
        {
            // CheckAll runs first; if everything has already landed, it sets isFirstDone, so the
            // first-landing step is skipped.
            CheckAll();

            if (!isFirstDone)
            {
                isFirstDone = true;
                NextStep(stepDataArrayFirst);
            }
        }

        public void CheckAll()
        {
            foreach (GameObject p in parachots)
            {
                Parachute parachute = p.GetComponent<Parachute>();
                // Reset per parachute, with a break on the first one not landed; with an empty
                // array, pass keeps its previous value.
                pass = true;
                if (!parachute.isLanded)
                {
                    pass = false;
                    break;
                }

            }

            if (pass)
            {
                isFirstDone = true;
                NextStep(stepDataArrayAll);
            }
            else
            {

                EnableBoxColliderForAll();
            }

        }

        public void EnableBoxColliderForAll()
        {
            foreach (GameObject p in parachots)
            {
                if (!p.GetComponent<Parachute>().isLanded)
                    p.GetComponent<BoxCollider>().enabled = true;
            }
        }

        private void NextStep(StepDataArray stepDataArray)
        {
            StepData stepData = stepDataArray.getStepData();
            // Completes the step the array currently points at, then marks that entry ended, so a
            // later call moves on.
            StepsOrderTemplate.instance.SetStepCompleted(stepData.stepIndex);
            stepDataArray.getStepData().isEnd = true;

        }


    }
}
