/*
 * Focuses the camera on view indexCamera through FocusOn, unless isDone has been set from outside.
 */
using Template;
using UnityEngine;

namespace propertiesCathodeRays216
{
    public class TurnOnEvent : MonoBehaviour
    {
        public CameraFucosOnObject cameraFucosOnObject;
        public int indexCamera;
        public bool isDone { get; set; }

        public void FucosCamera()
        {
            if (!isDone)
                cameraFucosOnObject.FocusOn(indexCamera);
        }
    }
}
