/*
 * When GoNextStep is called, reports currentStep (4 unless set in the Inspector) as completed to
 * this namespace's StepsOrderManager singleton.
 */
using UnityEngine;
using Template;
namespace CellularRespiration_DORDEREN_22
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
