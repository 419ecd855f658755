/*
 * Completes the step numbered by the FillPipesManager on this object whenever that manager raises
 * GoNextStep; Awake caches the manager before Start subscribes.
 */
using Pippet;
using Template;
using UnityEngine;
using UnityEngine.Events;

namespace OldRicketyTruck
{
    public class GoNextStep : MonoBehaviour
    {
        FillPipesManager fillPipesManager;
        private void Awake()
        {
            fillPipesManager = GetComponent<FillPipesManager>();
        }
        void Start()
        {
            fillPipesManager.GoNextStep.AddListener(GoNext);
        }

        public void GoNext()
        {
            StepsOrderManager.instance.SetStepCompleted(fillPipesManager.stepsIndex);
            Debug.Log("GoNextGoNextGoNextGoNextGoNextGoNextGoNextGoNext");
        }
    }
}
