/*
 * Temporarily turns a set of colliders off and back on. EnableCollider saves each collider's
 * enabled state into its entry and disables it, and DisableCollider restores the saved states.
 */
using System;
using Template;
using UnityEngine;

namespace FluidsInMotionProperties67
{
    [Serializable]
    public class StatusCollider
    {
        public Collider objects;
        public bool enable;
    }

    public class SetColliderStatus : MonoBehaviour
    {

        public StatusCollider[] statusColliders;
        public ZoomButton zoomButton;

        /// <summary>
        /// Calls must alternate with DisableCollider: a second call in a row would save false for
        /// every collider, and the later restore would leave them all off.
        /// </summary>
        public void EnableCollider()
        {
            foreach (StatusCollider my_object in statusColliders)
            {
                my_object.enable = my_object.objects.enabled;
                my_object.objects.enabled = false;
            }
        }


        public void DisableCollider()
        {
            foreach (StatusCollider my_object in statusColliders)
                my_object.objects.enabled = my_object.enable;
        }


    }
}
