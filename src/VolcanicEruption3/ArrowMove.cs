/*
 * Bobs this object up and down by posY in a looping DOTween sequence while it is enabled, and
 * destroys arrow when it is disabled. The sequence is targeted at this component, so
 * DOTween.Kill(this) removes it. Killing on enable keeps loops from stacking when the object is
 * re-enabled. The end heights are taken from the position at the moment of enabling. The instance
 * field is set in Start.
 */
namespace VolcanicEruption3
{
    using UnityEngine;
    using DG.Tweening;

    public class ArrowMove : MonoBehaviour
    {
        public static ArrowMove instance;
        public GameObject arrow;
        private float posY = 0.001f;
        private float time = 1f;
        void Start()
        {
            instance = this;
        }

        private void OnEnable()
        {
            DOTween.Kill(this);
            DOTween.Sequence().Append(transform.DOMoveY(transform.position.y + posY, time))
            .Append(transform.DOMoveY(transform.position.y - posY, time)).SetLoops(-1, LoopType.Yoyo).SetTarget(this);
        }
        private void OnDisable()
        {
            // The true argument completes the tweens as they are killed.
            DOTween.Kill(this, true);
            Destroy(arrow);
        }
    }
}
