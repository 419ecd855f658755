/*
 * When the close button is clicked, completes the current step through StepsOrderManager, but only
 * once FillPipesManager reports that every pipe is filled.
 */
using Pippet;
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace DetectionOfStarch
{
    public class EventTableNextStep : MonoBehaviour
    {
        [SerializeField]
        private FillPipesManager fillPipesManager;
        public Button closeButton;

        // Start is called before the first frame update
        void Start()
        {
            closeButton.onClick.AddListener(GoNext);
        }

        void GoNext()
        {
            if (fillPipesManager.AllFilled())
            {

                // The parameterless overload is used, so no step index is checked here.
                StepsOrderManager.instance.SetStepCompleted();
          
            }
        }

    }
}
