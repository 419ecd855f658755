/*
 * Per-rod helper. IsRotate is read by ExperimentManager.RobStirFixed. ActivateArrow shows an arrow
 * only at instruction index 12. NextPhase completes the step and focuses the camera on target 1.
 */
using Template;
using UnityEngine;

namespace The_relationship_of_the_cooling {
    public class RodWithRobManager : MonoBehaviour
    {
        public GameObject arrow;
        public GameObject zoomButton;
        public int count;
        public CameraFucosOnObject cameraFucosOn;

        public bool isRotate;
        public bool IsRotate { get => isRotate; set => isRotate = value; }

        public void goToNext()
        {
            StepsOrderTemplate.instance.SetStepCompleted();
        }
        public void ActivateArrow()
        {
            if (ListInstructionsManager.instance.currentIndex == 12)
            {
                arrow.SetActive(true);
            }
        }
        public void NextPhase()
        {
            // Acts only when count is exactly 2; this class never changes count.
            if (count == 2)
            {
                StepsOrderTemplate.instance.SetStepCompleted();
                cameraFucosOn.FocusOn(1);
            }
        }
    }
}
