/*
 * Switches the BoxCollider on this object off or on, but only when the instruction list is at the
 * step number the caller passes.
 */
using Template;
using UnityEngine;
namespace Water_Solvent_20_Plis
{
    public class SpoonManager : MonoBehaviour
    {
        /// <summary>
        /// Calls made at any other instruction step do nothing.
        /// </summary>
        public void DisableCollider(int index)
        {
            if (ListInstructionsManager.instance.currentIndex == index)
            {
                GetComponent<BoxCollider>().enabled = false;
            }
        }
        public void EnableCollider(int index)
        {
            if (ListInstructionsManager.instance.currentIndex == index)
            {
                GetComponent<BoxCollider>().enabled = true;

            }
        }

    }
}
