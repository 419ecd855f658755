/*
 * Turns groups of colliders off and on: metals always, and liquidsMetals only while the current
 * instruction index is 6. Each method checks the index for itself, so the liquid colliders come
 * back on only if the index is still 6 when EnableCollider runs.
 */
using UnityEngine;
using Template;

namespace Element_properties
{
    public class DisableColliders : MonoBehaviour
    {
        public Collider[] metals;
        public Collider[] liquidsMetals;

        public void DisableCollider()
        {
            foreach (Collider item in metals)
            {
                item.enabled = false;
            }
            if (ListInstructionsManager.instance.currentIndex == 6)
            {

                foreach (Collider item in liquidsMetals)
                {
                    item.enabled = false;
                }
            }
        }
        public void EnableCollider()
        {
            foreach (Collider item in metals)
            {
                item.enabled = true;
            }
            if (ListInstructionsManager.instance.currentIndex == 6)
            {
                foreach (Collider item in liquidsMetals)
                {
                    item.enabled = true;
                }
            }
        }
    }
}
