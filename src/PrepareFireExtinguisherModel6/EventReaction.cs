/*
 * Animates a reaction in two phases. StartReaction tints the solution and raises the bubbles, then
 * waits until the fill reaches fullBlindShapeValue. After a CorotinePause, it lowers the bubbles,
 * reduces the fill by endBlindShapeValue and tints the solution a second colour.
 */
using Template;
using UnityEngine;
using DG.Tweening;
namespace PrepareFireExtinguisherModel6
{
    public class EventReaction : MonoBehaviour
    {
        public FillingSolotion solotion;
        public float fullBlindShapeValue;
        public float endBlindShapeValue;
        public float waitTimeBeforEndReaction;
        public Color firstMixColor;
        public Color secoundMixColor;
        public float durationChangeColor;
        public Transform bubbles;
        public float firstYAxix;
        public float endYAxix;
        public float durationMoveBubbleStart;
        public float durationMoveBubble;
        CorotinePause corotine;

        private void Start()
        {
            // waitTimeBeforEndReaction is read once here, so later changes to it do not affect the
            // pause.
            corotine = new CorotinePause(waitTimeBeforEndReaction, StartEndReaction);
            corotine.StartEvents();
        }
        private void OnDestroy()
        {
            corotine.OnDestroyEvents();
        }
        public void StartReaction()
        {
            solotion.fillSolotion.material.DOColor(firstMixColor, durationChangeColor);
            bubbles.DOLocalMoveY(firstYAxix, durationMoveBubbleStart);
            StartCoroutine(EndReaction());
        }
        System.Collections.IEnumerator EndReaction()
        {
            // With fullBlindShapeValue 80, the end phase waits until currentFill reaches 80, and
            // if the fill never gets there, that phase never starts.
            yield return new WaitUntil(() => solotion.currentFill >= fullBlindShapeValue);
            corotine.StartCorotinePause();
        }
        void StartEndReaction()
        {
            bubbles.DOLocalMoveY(endYAxix, durationMoveBubble);
            solotion.Decrease(endBlindShapeValue);
            solotion.fillSolotion.material.DOColor(secoundMixColor, durationChangeColor);
        }
    }
}
