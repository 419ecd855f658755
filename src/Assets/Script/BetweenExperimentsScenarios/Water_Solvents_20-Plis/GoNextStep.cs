/*
 * Reports the inspector-set step number as completed to this namespace's StepsOrderManager
 * singleton.
 */
using Template;
using UnityEngine;
namespace Water_Solvent_20_Plis
{
    public class GoNextStep : MonoBehaviour
    {
        public int currentIndex;
        public void GoNext()
        {
            StepsOrderManager.instance.SetStepCompleted(currentIndex);
        }
    }
}
