/*
 * Forwards the GoNextStep event of the FillPipesManager on the same object to the step-order
 * manager, completing the step numbered by that manager's stepsIndex. The reference is cached in
 * Awake so that it is ready when Start subscribes.
 */
using UnityEngine;
using Pippet;
using Template;

namespace DetectingOfProtein
{
    public class EventPipeNextStep : MonoBehaviour
    {
        private FillPipesManager fillPipesManager;

        private void Awake()
        {
            fillPipesManager = GetComponent<FillPipesManager>();
        }

        private void Start()
        {
            fillPipesManager.GoNextStep.AddListener(GoNext);
        }

        public void GoNext()
        {
            StepsOrderManager.instance.SetStepCompleted(fillPipesManager.stepsIndex);
        }
    }
}
