/*
 * Check switches to the main camera only while the lens view object is active, and records that in
 * isOpen. Open acts only if that was recorded: it clears the flag and, after 0.1 seconds, moves
 * the lens back to its current index. Calling Open without a prior Check that found the view
 * active does nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Template;
using EvvitiaTemplate;

namespace HeatTemperatureJo279
{
    public class EventCameraLens : MonoBehaviour
    {
        public CameraLenseManagerV1 cameraLenseManagerV1;

        public bool isOpen;


        public void Check()
        {
            if (cameraLenseManagerV1.cameraView.activeInHierarchy == true)
            {
                // This flag is what allows Open to restore the lens later.
                isOpen = true;
                cameraLenseManagerV1.SwitchToMainCam();

            }

        }


        public void Open()
        {
            if (isOpen)
            {
                StartCoroutine(ApplyCamera());
                isOpen = false;
            }
        }



        IEnumerator ApplyCamera()
        {
            yield return new WaitForSeconds(0.1f);
            cameraLenseManagerV1.CameraLenseMovement(cameraLenseManagerV1.currentIndex);

        }





    }
}
