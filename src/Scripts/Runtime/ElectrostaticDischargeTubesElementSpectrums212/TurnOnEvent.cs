/*
 * Focuses the camera on view indexCamera through FocusOn, until isDone is set from outside, after
 * which calls do nothing.
 */
using Template;
using UnityEngine;

namespace ElectrostaticDischargeTubesElementSpectrums212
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
