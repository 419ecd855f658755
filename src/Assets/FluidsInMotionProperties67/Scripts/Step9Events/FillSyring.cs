/*
 * Fills a syringe when asked at the right instruction with the holder fixed. After time seconds it
 * checks the same two conditions again before re-enabling repositioning, calling SetActive(false)
 * on fix and handing off to GoNextStep. If the step changed or the holder came loose during the
 * wait, this follow-up is skipped.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace FluidsInMotionProperties67
{

    public class FillSyring : MonoBehaviour
    {
        public int stepIndex;
        public float time = 5f;
        public SimpleSyringe.Syringe syringe;
        public Template.FixObject fixObject;
        public Template.RepostionObject repostion;
        public Template.FixRotateObject fix;
        public GoNextStep nextStep;
        public UnityEngine.Events.UnityEvent fillEvent;
        public void Fill()
        {
            // fillEvent is raised before the syringe fills.
            if (stepIndex == Template.ListInstructionsManager.instance.currentIndex
                && fixObject.isFixed) {
                fillEvent.Invoke();
                syringe.Fill();
                StartCoroutine(FillAfter());
            }
        }

        IEnumerator FillAfter()
        {
            yield return new WaitForSeconds(time);
            if (stepIndex == Template.ListInstructionsManager.instance.currentIndex
                && fixObject.isFixed) {
                repostion.enabled = true;
                fix.SetActive(false);
                nextStep.Next();
            }
        }
    }
}
