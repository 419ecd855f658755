/*
 * Turns off a set of colliders while saving each one's previous enabled state, then later writes
 * those saved states back. EnableCollider acts only when the camera is not rotating, the camera
 * index is 0, zoom is inactive and the quiz five panel is hidden. DisableCollider restores the
 * saved flags, so it should follow a matching EnableCollider call.
 */
using System;
using Template;
using UnityEngine;
namespace Hooks_Law_207_JO
{

    [Serializable]
    public class StatusCollider
    {
        public Collider tools;
        public bool enable;
    }

    public class CollidersStatues : MonoBehaviour
    {
        public StatusCollider[] statusColliders;
        public void EnableCollider()
        {
            if (FPSManager.instance.cameraMove.isRotateCamera)
            {
                return;
            }
            if (FPSManager.instance.indexCamera != 0)
            {
                return;
            }
            if (ZoomControl.instance.active)
            {
                return;
            }
            if(UIReferncePanels.instance.quizFivePanel.activeInHierarchy)
            {
                return;
            }
            foreach (var item in statusColliders)
            {
                // The state is saved before it is cleared. Two EnableCollider calls without
                // DisableCollider between them would overwrite the saved values with false.
                item.enable = item.tools.enabled;
                item.tools.enabled = false;
            }
        }
        public void DisableCollider()
        {
            foreach (var item in statusColliders)
            {
                item.tools.enabled = item.enable;
            }
        }
    }
}
