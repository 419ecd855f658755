/*
 * Resets the spring: it disables the hook collider, sets the configured bool, plays the named
 * final animation and re-enables interaction tools. Five seconds later it completes the current
 * step through StepsOrderManager without passing an index.
 */
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;

namespace Hooks_Law_207_JO
{
    public class ResetSpring : MonoBehaviour
    {
        public Animator animator;
        public string animationBoollen = "PlayFianl";
        public string animationName = "SpringFinalAnimation";
        public RepostionObject1 repostion;
        public Collider hook;

        public void ResetNow()
        {
            hook.enabled = false;
            animator.enabled = true;
            animator.SetBool(animationBoollen, true);
            animator.Play(animationName);
            StartCoroutine(GoNext());
            InteractionTools.instance.ActiveAll();
        }
        IEnumerator GoNext()
        {
            yield return new WaitForSeconds(5);
            StepsOrderManager.instance.SetStepCompleted();

        }
    }
}
