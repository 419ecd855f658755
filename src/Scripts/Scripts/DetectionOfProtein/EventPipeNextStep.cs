/*
 * Passes FillPipesManager's GoNextStep event on to StepsOrderManager and marks the manager's own
 * stepsIndex as completed.
 */
using Pippet;
using Template;
using UnityEngine;
using UnityEngine.UI;
namespace DetectionOfStarch
{
    public class EventPipeNextStep : MonoBehaviour
    {

        FillPipesManager fillPipesManager;

        // Start is called before the first frame update
        void Awake()
        {
            // Taken in Awake so Start can subscribe. A FillPipesManager must sit on this same
            // object.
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
