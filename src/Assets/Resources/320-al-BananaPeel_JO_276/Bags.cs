/*
 * Switches off a set of colliders and later puts each one back to the enabled state it had before.
 * EnableCollider has to run before DisableCollider, because only EnableCollider records the states
 * that DisableCollider restores.
 */
using UnityEngine;

namespace BananaPeel_JO_276
{
    [System.Serializable]
    public class StatusCollider
    {
        public Collider bags;
        public bool enable;
    }


    public class Bags : MonoBehaviour
    {
        public StatusCollider[] statusColliders;

        public void EnableCollider()
        {
            foreach (var item in statusColliders)
            {
                // The current state is saved so that DisableCollider restores it instead of
                // turning every collider on.
                item.enable = item.bags.enabled;
                item.bags.enabled = false;
            }
        }

        public void DisableCollider()
        {
            foreach (var item in statusColliders)
            {
                item.bags.enabled = item.enable;
            }
        }

    }
}
