/*
 * Bobs this object up and down, or sideways, in an endless DOTween loop. Awake forces Y-only
 * movement whatever the inspector holds, and PlayAimate starts the enabled axis. Each Play method
 * first kills tweens targeted at this component, so calling it again restarts the loop from the
 * current position.
 */
using DG.Tweening;
using UnityEngine;

namespace Acid_and_base_neutralization
{
    public class MoveHand : MonoBehaviour
    {
        [SerializeField] bool canPlayAuto;
        [SerializeField] float yPos = 0.2f;
        [SerializeField] float xPos = 0.2f;
        [SerializeField] float time = 3;
        public bool playOnX;
        public bool playOnY;
        void Awake()
        {
            playOnX = false;
            playOnY = true;
        }
        public void PlayAimate()
        {
            if (playOnX)
            {
                PlayAnimationX();
            }

            if (playOnY)
            {
                PlayAnimationY();

            }

        }

        public void PlayAnimationX()
        {
            DOTween.Kill(this);
            Sequence seq = DOTween.Sequence();
            // Both targets are computed from the position at call time. Starting at x 0 with xPos
            // 0.2, the object goes to 0.2, then to -0.2, and yoyos between them.
            seq.Append(transform.DOMoveX(transform.transform.position.x + xPos, time))
                .Append(transform.DOMoveX(transform.position.x - xPos, time)).SetLoops(-1, LoopType.Yoyo).SetTarget(this);

        }
        public void PlayAnimationY()
        {
            Debug.Log("----");
            DOTween.Kill(this);
            Sequence seq = DOTween.Sequence();
            // Same pattern on y; SetTarget(this) is what lets the next DOTween.Kill(this) stop
            // this loop.
            seq.Append(transform.DOMoveY(transform.transform.position.y + yPos, time))
                .Append(transform.DOMoveY(transform.position.y - yPos, time)).SetLoops(-1, LoopType.Yoyo).SetTarget(this);
        }
    }

}
