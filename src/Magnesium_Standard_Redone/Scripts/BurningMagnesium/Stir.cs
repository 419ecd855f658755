/*
 * When the named object enters this trigger during the stir step, the stirrer is locked and plays
 * its mix animation while the water tints over 10 s. When the animation ends, the ash is hidden,
 * the stirrer can be repositioned again and the step completes.
 */
using DG.Tweening;
using Template;
using UnityEngine;

namespace BurningMagnesium
{
    public class Stir : MonoBehaviour
    {

        [SerializeField] string objectName;
        [SerializeField] EventStepType stepType;
        [SerializeField] GameObject stir;
        [SerializeField] GameObject[] ash;
        [SerializeField] GameObject waterColor;
        [SerializeField] Color changedColor;
        [SerializeField] bool isDone;
        void OnTriggerEnter(Collider other)
        {
            if (StepsOrderManager.instance.CheckTheCurrentStep(stepType))
            {
                if (other.gameObject.name == objectName && !isDone)
                {
                    // isDone makes the mix run only once per component.
                    isDone = true;
                    stir.GetComponent<RepostionObject>().enabled = false;
                    stir.GetComponent<RotateWhenDrag>().enabled = false;

                    stir.GetComponent<SpatulaMixAnmation>().PlayMixAnimation(AnimationEnd);
                    waterColor.GetComponent<Renderer>().material.DOColor(changedColor, 10);
                    XAPISender.instance.SendLRSEvent("Mix dust with distilled water", XAPISender.completedVerb, string.Empty);
                }
            }
        }
        void AnimationEnd()
        {
            // custome methods
            foreach (GameObject go in ash)
                go.SetActive(false);
            // Only repositioning is restored; RotateWhenDrag stays disabled.
            stir.GetComponent<RepostionObject>().enabled = true;
            // custome methods

            StepsOrderManager.instance.SetStepCompleted();
        }
    }
}
