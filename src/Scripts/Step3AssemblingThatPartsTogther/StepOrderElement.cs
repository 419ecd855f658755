/*
 * Serializable records that let a step and its sub-steps be set up in the Inspector. Each holds a
 * completion flag, a type, a description, and four object lists to activate, deactivate or change
 * interactivity on. Steps also carry a wait time and three UnityEvents.
 */
using UnityEngine;
using UnityEngine.Events;

namespace LiquidDensity
{
    [System.Serializable]
    public class StepOrderElement
    {
        public bool stepCompleted;

        public StepType stepType;

        public float timeWait;

        public string Decription;

        public GameObject[] activeObjects;
        public GameObject[] InActiveObjects;
        public GameObject[] interActiveObjects;
        public GameObject[] inInterActiveObjects;

        /// <summary>
        /// Sub-steps have no wait time, no events and no nested sub-steps of their own.
        /// </summary>
        public SubStepElement[] subSteps;

        public UnityEvent OnApplyStep;
        public UnityEvent OnStepCompleted;
        public UnityEvent OnActiveStepWithoutInstructions;
    }

    [System.Serializable]
    public class SubStepElement
    {
        public bool stepCompleted;

        public StepType stepType;

        public string Decription;

        public GameObject[] activeObjects;
        public GameObject[] InActiveObjects;
        public GameObject[] interActiveObjects;
        public GameObject[] inInterActiveObjects;
    }
}
