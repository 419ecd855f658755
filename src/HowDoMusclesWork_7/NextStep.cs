/*
 * Completes currentStep, which is 4 unless set in the inspector, in this scenario's
 * StepsOrderManager.
 */
using UnityEngine;
using Template;
namespace HowDoMusclesWork_7
{
    public class NextStep : MonoBehaviour
    {
        public int currentStep = 4;
        public void GoNextStep()
        {
            StepsOrderManager.instance.SetStepCompleted(currentStep);
        }
    }
}
