/*
 * Raises OnStepMatch when the shared ListInstructionsManager's current index equals a given step
 * or the configured targetStep. Nothing happens if no manager instance exists.
 */
using Template;
using UnityEngine;
using UnityEngine.Events;

public class InstructionStepEventChecker : MonoBehaviour
{
    [Header("Target Step")]
    public int targetStep;

    [Header("Event")]
    public UnityEvent OnStepMatch;

    /// <summary>
    /// Takes the step as an argument, so one component can be wired to test different steps.
    /// </summary>
    public void CheckStep(int step)
    {
        if (ListInstructionsManager.instance == null) return;

        if (ListInstructionsManager.instance.currentIndex == step)
        {
            OnStepMatch?.Invoke();
        }
    }

    public void CheckTargetStep()
    {
        if (ListInstructionsManager.instance == null) return;

        if (ListInstructionsManager.instance.currentIndex == targetStep)
        {
            OnStepMatch?.Invoke();
        }
    }
}
