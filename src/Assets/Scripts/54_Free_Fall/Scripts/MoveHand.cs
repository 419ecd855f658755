/*
 * Bobs an object up and down forever with DOTween.
 */
using UnityEngine;
using DG.Tweening;

namespace FreeFall
{
    public class MoveHand : MonoBehaviour
    {
        [SerializeField] private float yPos = 0.2f;
        [SerializeField] private float time = 3;
        [SerializeField] private bool canPlayAuto;
        private void Start()
        {
            if (canPlayAuto)
                PlayAnimation();
        }
        public void PlayAnimation()
        {
            DOTween.Kill(this);
            // Targets come from the start height y0: up to y0+yPos, down to y0-yPos, then Yoyo
            // replays it in reverse; the Kill above drops earlier sequences targeted at this.
            DOTween.Sequence()
                .Append(transform.DOMoveY(transform.transform.position.y + yPos, time))
                .Append(transform.DOMoveY(transform.position.y - yPos, time))
                .SetLoops(-1, LoopType.Yoyo).SetTarget(this);
        }
    }
}
