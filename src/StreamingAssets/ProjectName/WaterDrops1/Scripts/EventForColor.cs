/*
 * Completes the colour-mixing step once both pipettes have delivered all their rules and both
 * solutions' blend shapes have reached endValueBlendShape. The check is triggered only by fill
 * events of emptyPippetObject, and step switching is disabled while the blend shapes are still
 * being awaited.
 */
using System.Collections;
using Template;
using UnityEngine;

namespace WaterDrops1
{
    public class EventForColor : MonoBehaviour
    {
        public Pippet.EmptyPippetObject emptyPippetObject;
        public Pippet.EmptyPippetObject otherEmptyPippetObject;
        public float endValueBlendShape;
        private void Start()
        {
            emptyPippetObject.fill.AddListener(GoCheckEndColor);
        }
        public void GoCheckEndColor()
        {
            StartCoroutine(CheckEndColor());
        }

        IEnumerator CheckEndColor()
        {
            // currrentIndex is read after this short delay, not inside the fill callback itself.
            yield return new WaitForSeconds(0.001f);
            // An index equal to rules.Length means that pipette has gone through every rule.
            if (emptyPippetObject.currrentIndex == emptyPippetObject.rules.Length
                && otherEmptyPippetObject.currrentIndex == otherEmptyPippetObject.rules.Length
                )
            {
                if (EventsManager.instance)
                {
                    EventsManager.instance.DisableSwitchStepsOrder();
                }
                StartCoroutine(NextStep());
            }
        }

        private IEnumerator NextStep()
        {
            // Polls each frame until both weights reach the threshold, with no timeout.
            yield return new WaitUntil(() => emptyPippetObject.fillSolotion.GetBlendShapeWeight(emptyPippetObject.indexBlendShape)>= endValueBlendShape
                 && otherEmptyPippetObject.fillSolotion.GetBlendShapeWeight(otherEmptyPippetObject.indexBlendShape) >= endValueBlendShape);
            StepsOrderTemplate.instance.SetStepCompleted();
        }
    }
}
