/*
 * Moves the second helper camera onto one of the focusOn targets and turns this object to that
 * target's rotation, both over 0.3 seconds; FocusOff hides the helper camera again.
 */
using DG.Tweening;
using Template;
using UnityEngine;
namespace  Symbiosis
{
    public class CameraFocus : MonoBehaviour
    {
        public GameObject[] focusOn;

        public void FocusOn(int focusPos)
        {
            FPSManager.instance.helperCamera[1].gameObject.SetActive(true);
            FPSManager.instance.helperCamera[1].transform.DOMove(focusOn[focusPos].transform.position, 0.3f);
            // The rotation tween runs on this object's transform, not on the helper camera.
            transform.DORotateQuaternion(focusOn[focusPos].transform.rotation, 0.3f);
        }
        public void FocusOff()
        {
            // Deactivates the camera only when it is active in the hierarchy.
            if (FPSManager.instance.helperCamera[1].activeInHierarchy)
            {
                FPSManager.instance.helperCamera[1].gameObject.SetActive(false);
            }
        }
    }
}
