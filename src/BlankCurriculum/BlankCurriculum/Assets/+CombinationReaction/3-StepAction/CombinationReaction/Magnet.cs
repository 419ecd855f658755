/*
 * Reacts when the object named otherName touches the magnet. At instruction 6 it shows the
 * collected material for waitTime seconds, then hides it and frees the other object for dragging.
 * Every touch also tries to complete the step.
 */
using System.Collections;
using UnityEngine;
using Template;

namespace CombinationReaction
{

    public class Magnet : MonoBehaviour
    {


        [SerializeField]
        private string otherName;
        [SerializeField]
        private GameObject soulInMagnet;
        [SerializeField]
        private float waitTime;



        StepDataArray stepDataArray;
        void Awake()
        {

            stepDataArray = GetComponent<StepDataArray>();
        }

        void OnTriggerEnter(Collider other)
        {
            if (other.name.Equals(otherName))
            {

                if (ListInstructionsManager.instance.currentIndex == 6)
                {
                    soulInMagnet.SetActive(true);
                    StartCoroutine(RemoveSoul(other.GetComponent<DragGameObject>()));
                }

                NextStep();
            }
        }

        void NextStep()
        {
            StepData step = stepDataArray.getStepData();

            // Completes only when the current instruction matches this step's index and the step
            // is not already ended, so repeated touches change nothing.
            if (ListInstructionsManager.instance.currentIndex == step.stepIndex && !step.isEnd)
            {

                StepsOrderManager.instance.SetStepCompleted(step.eventStepType, step.stepIndex);

                stepDataArray.getStepData().isEnd = true;
            }

        }

        IEnumerator RemoveSoul(DragGameObject dragGameObject)
        {
            yield return new WaitForSeconds(waitTime);

            // The other object needs a DragGameObject, and its drag is unblocked here.
            dragGameObject.blockDrag = false;
            soulInMagnet.SetActive(false);

        }
    }

}
