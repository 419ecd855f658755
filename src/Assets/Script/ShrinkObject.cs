/*
 * Tweens local scale to sizeshrink, which is zero by default, over duration seconds, either on
 * enable when PlayOnEnable is set or whenever Play is called.
 */
using DG.Tweening;
using UnityEngine;

namespace Template
{
    public class ShrinkObject : MonoBehaviour
    {
        public Vector3 sizeshrink = new Vector3(0,0,0);

        public float duration = 2f;
        public bool PlayOnEnable;

        private void OnEnable()
        {
            if(PlayOnEnable)
            {
                Play();
            }
        }

        public void Play()
        {
            transform.DOScale(sizeshrink, duration);
        }
    }
}
