/*
 * Reports step 3 as completed to StepsOrderTemplate whenever the sibling FillPipesManager raises
 * GoNextStep. The component is fetched in Awake so the listener can be added in Start.
 */
using UnityEngine;
using Pippet;
using Template;
namespace DetectingFats
{
    public class EventPipeNextStep : MonoBehaviour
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
            StepsOrderTemplate.instance.SetStepCompleted(3);
        }
    }
}
