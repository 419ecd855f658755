/*
 * When the named object enters this trigger in its step, the effect is shown, the water scales to
 * (1.6, 0.9, 1.2) over 2 s and the step completes.
 */
using DG.Tweening;
using UnityEngine;
using Template;

namespace BurningMagnesium
{
    public class WaterBeaker : MonoBehaviour
    {
        [SerializeField] string objectName;
        [SerializeField] GameObject effect, water;
        [SerializeField] EventStepType stepType;
        private void OnTriggerEnter(Collider other)
        {
            if (StepsOrderManager.instance.CheckTheCurrentStep(stepType))
            {
                // There is no local guard. A repeat entry before the step advances replays the
                // tween, but the parameterless SetStepCompleted ignores it because the step is
                // already marked completed.
                if (other.gameObject.name == objectName)
                {
                    // custome methods
                    effect.SetActive(true);
                    water.transform.DOScale(new Vector3(1.6f, 0.9f, 1.2f), 2);
                    // custome methods

                    StepsOrderManager.instance.SetStepCompleted();
                    XAPISender.instance.SendLRSEvent("Drag distilled water into plate", XAPISender.completedVerb, string.Empty);
                }
            }
        }
    }
}
