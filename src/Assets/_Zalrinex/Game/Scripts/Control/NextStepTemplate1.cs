/*
 * Marks the configured step as completed on the shared StepsOrderTemplate instance when GoNextStep
 * runs.
 */
using UnityEngine;


namespace Template
{
    public class NextStepTemplate1 : MonoBehaviour
    {
        public int currentStep;
        public void GoNextStep()
        {
            StepsOrderTemplate.instance.SetStepCompleted(currentStep);
        }
    }
}
