/*
 * GoNext completes the current step on this scene's StepsOrderManager without passing an index.
 */
using UnityEngine;
using Template;



namespace Water_Solvent_20_Plis
{
    public class ExitTableOnClick : MonoBehaviour
    {
        public int currentStepIndex;

        public void GoNext()
        {
            StepsOrderManager.instance.SetStepCompleted();
        }
    }

}
