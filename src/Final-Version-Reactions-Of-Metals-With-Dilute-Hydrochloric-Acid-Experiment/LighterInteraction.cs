/*
 * Lights named glass pipes on contact. Each unburned pipe is marked burned and plays its effect.
 * Once maxNumberOfObjectsToInteractWith pipes are lit, the step is completed, StaticObject is
 * flagged done and onCompleted fires.
 */
using UnityEngine;
using UnityEngine.Events;

namespace ReactionOfMetalsWithDiluteHydrochloricAcid
{
    public class LighterInteraction : MonoBehaviour
    {
        [SerializeField]
        private int maxNumberOfObjectsToInteractWith = 1;

        [SerializeField]
        private int currentNumberOfObjectsToInteractWith;

        public string[] otherObjectNames;

        public UnityEvent onCompleted;

        private void OnTriggerEnter(Collider other)
        {
            for (int i = 0; i < otherObjectNames.Length; i++)
            {
                if (other.gameObject.name == otherObjectNames[i])
                {
                    GlassPipe glassPipe = other.GetComponent<GlassPipe>();
                    // didBurn is stored on the pipe itself, so each pipe counts once even if it is
                    // touched again.
                    if(!glassPipe.didBurn && currentNumberOfObjectsToInteractWith < maxNumberOfObjectsToInteractWith)
                    {
                        glassPipe.didBurn = true;
                        currentNumberOfObjectsToInteractWith++;
                        HandleInteraction(glassPipe);
                        CheckIfShouldMoveToNextStep();
                    }
                }
            }
        }

        private void HandleInteraction(GlassPipe glassPipe)
        {
            glassPipe.GetComponent<PlayEffect>()?.Play();
        }

        private void CheckIfShouldMoveToNextStep()
        {
            // Example: with a limit of 2, the first lit pipe only plays its effect; the second
            // also completes the step.
            if(currentNumberOfObjectsToInteractWith >= maxNumberOfObjectsToInteractWith)
            {
                GetComponent<StaticNotifyRule.StaticObject>().isDone = true;
                StepOrderManager.instance.SetStepCompleted();
                onCompleted?.Invoke();
            }
        }
    }
}
