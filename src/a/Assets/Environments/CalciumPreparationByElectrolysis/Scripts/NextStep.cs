/*
 * Marks the configured step as completed in the scene's steps order manager when GoNextStep is
 * called.
 */
using UnityEngine;
using Template;

namespace CalciumPreparationByElectrolysis_24
{
    public class NextStep : MonoBehaviour
    {
        public int currentStep = 3;

    	public void GoNextStep(){
    		StepsOrderManager.instance.SetStepCompleted(currentStep);
    	}
    }
}
