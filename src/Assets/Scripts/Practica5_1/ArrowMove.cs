/*
 * Keeps an object bobbing along world X with a DOTween sequence that restarts on each enable.
 * DestroyArrow completes and kills that tween and destroys the arrow object.
 */
using DG.Tweening;
using UnityEngine;

namespace Template
{
    public class ArrowMove : MonoBehaviour
    {
        public static ArrowMove instance;
        public GameObject arrow;
        float posX = 0.03f;
        float time = 1;
        // Start is called before the first frame update
        void Start()
        {
            instance = this;
        }

        private void OnEnable()
        {
            // Kills the sequence left from an earlier enable so two loops never stack.
            DOTween.Kill(this);

            Sequence s = DOTween.Sequence();
            // Both targets are taken from the position at enable: +0.03 over 1 second, then to
            // 0.03 below the start, looped yoyo forever.
            s.Append(transform.DOMoveX(transform.position.x + posX, time));
            s.Append(transform.DOMoveX(transform.position.x - posX, time)).SetLoops(-1, LoopType.Yoyo).SetTarget(this);
        }

        public void DestroyArrow()
        {
            DOTween.Kill(this, true);
            Destroy(arrow);
        }
    }
}
