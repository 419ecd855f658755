/*
 * Clicking the close button asks the shared StepsOrderTemplate instance to complete step 4.
 */
using Template;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace DetectingFats
{
    public class TablePanel : MonoBehaviour
    {
        public Button closeButton;

        // Start is called before the first frame update
        void Start()
        {
            closeButton.onClick.AddListener(GoNext);
        }
        private void GoNext()
        {
            // The step number is fixed here, not read from the inspector.
            StepsOrderTemplate.instance.SetStepCompleted(4);
        }

    }
}
