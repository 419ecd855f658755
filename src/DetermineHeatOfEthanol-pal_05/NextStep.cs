/*
 * Completes a given step in this scenario's StepsOrderManager after waitTime seconds.
 */
using Template;
using UnityEngine;
namespace DetermineHeatOfEthanol_pal_05
{
    public class NextStep : MonoBehaviour
    {
        public float waitTime;
        public void Next(int stepIndex)
        {
            // Overlapping calls each run their own timer.
            StartCoroutine(CompleteStep(stepIndex));
        }
        System.Collections.IEnumerator CompleteStep(int stepIndex)
        {
            yield return new WaitForSeconds(waitTime);
            StepsOrderManager.instance.SetStepCompleted(stepIndex);
        }
    }
}
