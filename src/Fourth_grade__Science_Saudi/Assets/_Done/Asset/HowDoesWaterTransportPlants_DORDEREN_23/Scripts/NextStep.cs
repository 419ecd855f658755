/*
 * When GoNextStep is called, marks currentStep (3 unless set in the Inspector) as completed on
 * this namespace's StepsOrderManager singleton.
 */
using UnityEngine;
using Template;
namespace HowDoesWaterTransportPlants_DORDEREN_23
{
    public class NextStep : MonoBehaviour
    {
        public int currentStep = 3;
        public void GoNextStep()
        {
            StepsOrderManager.instance.SetStepCompleted(currentStep);
        }
    }
}
