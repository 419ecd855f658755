using System.Collections;
using Template;
using UnityEngine;

namespace propertiesCathodeRays216
{
    // Brings the camera to focus on an object for a while, then back.
    public class CameraSwithForFocus : MonoBehaviour
    {
        [SerializeField] private int focusIndex = -1;
        [SerializeField] private float focusTime = 3f;

        public void StartFucos(CameraFucosOnObject cameraFucos)
        {
            StartCoroutine(Focus(cameraFucos));
        }

        IEnumerator Focus(CameraFucosOnObject cameraFucos)
        {
            cameraFucos.FocusOn(focusIndex);
            yield return new WaitForSeconds(focusTime);
            cameraFucos.FocusOff();
        }
    }
}
