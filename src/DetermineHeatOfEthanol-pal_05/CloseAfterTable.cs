/*
 * Completes several steps of this scenario after one shared delay.
 */
using Template;
using UnityEngine;
namespace DetermineHeatOfEthanol_pal_05
{
    public class CloseAfterTable : MonoBehaviour
    {
        public float waitTime;
        public int[] stepIndex;
        /// <summary>
        /// Each index gets its own coroutine started now, so all of them wait out the same waitTime
        /// together; waitTime 2 with {3, 4} completes both steps about 2 seconds later.
        /// </summary>
        public void Next()
        {
            for (int i = 0; i < stepIndex.Length; i++)
            {
                StartCoroutine(CompleteStep(stepIndex[i]));
            }
        }
        System.Collections.IEnumerator CompleteStep(int stepIndex)
        {
            yield return new WaitForSeconds(waitTime);
            StepsOrderManager.instance.SetStepCompleted(stepIndex);
        }

    }
}
