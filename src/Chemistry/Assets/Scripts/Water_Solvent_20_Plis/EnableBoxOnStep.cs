/*
 * Enables tubebox only while the instruction list is at index 13; at any other index the call does
 * nothing.
 */
using UnityEngine;

namespace Water_Solvent_20_Plis
{
    public class EnableBoxOnStep : MonoBehaviour
    {
        public BoxCollider tubebox;

        public void EnableBox()
        {
            if (Template.ListInstructionsManager.instance.currentIndex == 13)
            {
                tubebox.enabled = true;
            }
        }
    }
}
