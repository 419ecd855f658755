/*
 * Forwards a helper-camera index from a UI or event call to FPSManager, always passing true.
 */
using UnityEngine;
using Template;

namespace Refraction
{
    public class ActiveHelperCam : MonoBehaviour
    {
        public void ActiveHelperCamera(int index)
        {
            FPSManager.instance.ActiveHelperCamera(index, true);
        }
    }
}
