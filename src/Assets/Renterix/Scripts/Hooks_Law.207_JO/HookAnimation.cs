/*
 * Plays the "SpringWithHook" animation on this object's Animator only when the instruction list is
 * at the given step, and re-enables all interaction tools first. A coroutine turns the Animator
 * off two seconds later. Start must run before SpringWithHook because it fetches the Animator.
 */
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;

namespace Hooks_Law_207_JO
{
    public class HookAnimation : MonoBehaviour
    {
        private Animator springAnimation;

        void Start()
        {
            springAnimation = GetComponent<Animator>();
        }

        public void SpringWithHook(int stepIndex)
        {
            if (ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                InteractionTools.instance.ActiveAll();
                springAnimation.enabled = true;
                springAnimation.SetBool("PlayAnim", true);
                springAnimation.Play("SpringWithHook");
                StartCoroutine(Wait());
            }
        }

        IEnumerator Wait()
        {
            yield return new WaitForSeconds(2);
            springAnimation.enabled = false;
        }
    }
}
