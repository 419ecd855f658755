/*
 * Moves the camera lens to indexCamera on request, then returns to the main camera after the
 * CorotinePause built in Start.
 */
using Template;
using UnityEngine;

namespace SimpleCircuit5
{
    public class EventCloseCameraLens : MonoBehaviour
    {

        public int indexCamera = default;
        public float waitTime = default;
        CorotinePause corotinePause = default;
        void Start()
        {
            // waitTime is read once here, so changes to it after Start do not affect the delay.
            corotinePause = new CorotinePause(waitTime, DisableCameraLens);
            corotinePause.StartEvents();
        }
        private void OnDestroy()
        {
            corotinePause.OnDestroyEvents();
        }
        public void CameraLensEnable()
        {
            EvvitiaTemplate.CameraLenseManagerV1.instance.CameraLenseMovement(indexCamera);
            corotinePause.StartCorotinePause();
        }
        void DisableCameraLens()
        {
            EvvitiaTemplate.CameraLenseManagerV1.instance.SwitchToMainCam();
        }

    }
}
