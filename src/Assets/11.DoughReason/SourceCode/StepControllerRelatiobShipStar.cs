/*
 * Runs the animator for one second, then stops it and turns on repositioning. Half a second later
 * it asks the events manager to advance the step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Template;

public class StepControllerRelatiobShipStar : MonoBehaviour
{
    public Animator animator;
    public RepostionObject repostionObject;
    public int currentStep;


    public void playAnimator()
    {
        StartCoroutine(RunSequence());
    }

    private IEnumerator RunSequence()
    {
        animator.enabled = true;
        yield return new WaitForSeconds(1f);
        animator.enabled = false;
        repostionObject.ActiveRepostion = true;
        yield return new WaitForSeconds(0.5f);
        GoNextStep();
    }
    public void GoNextStep()
    {
        Debug.Log("ListInstructionsManager.instance.currentIndex" + ListInstructionsManager.instance.currentIndex);
        // The step advances only when the events manager exists and this controller's step equals
        // the instruction list's current index.
        if (EventsManager.instance && currentStep == ListInstructionsManager.instance.currentIndex)
            EventsManager.instance.EventNextStepOrder3(currentStep);
    }
}
