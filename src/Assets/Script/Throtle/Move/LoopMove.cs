/*
 * Moves the object back and forth along one world axis, without end, using a DOTween sequence.
 * Move kills any earlier sequence targeted at this component and builds a new one from the current
 * position, so calling it again restarts the motion from wherever the object is at that moment.
 */
using DG.Tweening;
using UnityEngine;

namespace Template
{
    public class LoopMove : MonoBehaviour
    {
        public Axis axis;
        public float valueIncrement = 0.03f;
        public float time = 1.0f;
        public bool moveOnEnable;

        private void OnEnable()
        {
            if (moveOnEnable)
            {
                Move();
            }
        }

        public void Move()
        {

            // The sequences are tagged with this component through SetTarget, so this removes the
            // previous loop. Without it, a second call would stack two loops on one transform.
            DOTween.Kill(this);

            switch (axis)
            {
                case Axis.X:
                    // Both end values are computed now from the same start. For example, with x =
                    // 2 and valueIncrement 0.03 the first step goes to 2.03 and the second to
                    // 1.97. Yoyo loops then play the sequence forward and back endlessly.
                    DOTween.Sequence().Append(transform.DOMoveX(transform.position.x + valueIncrement, time))
                        .Append(transform.DOMoveX(transform.position.x - valueIncrement, time))
                        .SetLoops(-1, LoopType.Yoyo).SetTarget(this);
                    break;
                case Axis.Y:
                    DOTween.Sequence().Append(transform.DOMoveY(transform.position.y + valueIncrement, time))
                        .Append(transform.DOMoveY(transform.position.y - valueIncrement, time))
                        .SetLoops(-1, LoopType.Yoyo).SetTarget(this);
                    break;
                case Axis.Z:
                    DOTween.Sequence().Append(transform.DOMoveZ(transform.position.z + valueIncrement, time))
                        .Append(transform.DOMoveZ(transform.position.z - valueIncrement, time))
                        .SetLoops(-1, LoopType.Yoyo).SetTarget(this);
                    break;
                default:
                    break;
            }

        }

        public void DestroyArrow()
        {
            // Passing true asks DOTween to complete the tagged tweens before killing them, instead
            // of just dropping them.
            DOTween.Kill(this, true);
        }

        [ContextMenu("Test")]
        public void Test()
        {
            Move();
        }
    }
}
