/*
 * Loops part of a clip. When layer 0 passes end within its current cycle, "Take 001" restarts at
 * normalized time start; for example, start 0.2 and end 0.8 loops the middle of the clip.
 */
using UnityEngine;

namespace EndothermicAndExothermicReactions84 {
public class AnimationRePlay : MonoBehaviour {
		Animator animator;

		public float start;
		public float end;

		void Awake () {
			animator = GetComponent<Animator>();
		}
        void Update () {
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime % 1 > end) {
				animator.Play("Take 001", 0, start);
			}
		}

		}
}
