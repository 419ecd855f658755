/*
 * Plays a short syringe shake, but only during its instruction step: the animator is enabled, the
 * bool set and the sound played, and 0.8 seconds later the bool is cleared.
 */
using System.Collections;
using Template;
using UnityEngine;

namespace FluidsInMotionProperties67
{
    public class ShakeSyring : MonoBehaviour
    {
        public string animationName;
        public Animator anim;
        public int stepIndex;
        public AudioSource audioSource;
        public void PlayAnimation()
        {
            if (ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                // Cancelling the pending reset first means a repeat tap gets the full 0.8-second
                // window instead of being cut short by the earlier one.
                StopAllCoroutines();
                anim.enabled = true;
                anim.SetBool(animationName, true);
                audioSource.Play();
                StartCoroutine(StopAnimation());
            }
        }

        IEnumerator StopAnimation()
        {
            yield return new WaitForSeconds(0.8f);
            anim.SetBool(animationName, false);
        }
    }
}
