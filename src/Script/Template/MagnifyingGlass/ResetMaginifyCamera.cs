/*
 * On right-click, turns off the magnifying glass, but only when the main camera's CameraMovement
 * reports the main view and FPSManager's camera index is 0.
 */
using UnityEngine;

namespace Template
{
    public class ResetMaginifyCamera : MonoBehaviour
    {
        // Update is called once per frame
        void Update()
        {
            if (Input.GetMouseButtonDown(1))
            {
                if (FPSManager.instance.mainCamera.GetComponent<CameraMovement>().IsMainView() && FPSManager.instance.indexCamera == 0)
                {
                    ZoomControl.instance.ActiveMagnifyingGlass(false);
                }
            }
        }
    }
}
