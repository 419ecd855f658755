/*
 * Loops part of the current animation. While active, once the clip's fractional normalized time
 * passes end, it restarts from start: with start 0.2 and end 0.8, a time of 1.85 gives 0.85 and
 * the clip replays from 0.2.
 */
using UnityEngine;

namespace SpecificHeatMeasurement85
{
    public class AnimationReplay : MonoBehaviour
    {
        public float start, end;
        public bool active { get; set; }
        private Animator animator;

        private void Awake()
        {
            animator = GetComponent<Animator>();
        }

        void Update()
        {
            if (active)
            {
                if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime % 1 > end  && animator.GetCurrentAnimatorClipInfo(0).Length!=0)
                    animator.Play(animator.GetCurrentAnimatorClipInfo(0)[0].clip.name, 0, start);
            }


        }
    }
}
