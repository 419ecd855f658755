/*
 * Plays the mix animation of the spatula at the given index; the index must lie within spat.
 */
using UnityEngine;
using Template;

namespace ActivityChain_PAL_03
{
    public class CopperManager : MonoBehaviour
    {
        public SpatulaMixAnmation[] spat;

        public void PlayMixAnimation(int index)
        {
            spat[index].PlayMixAnimation();
        }
    }
}
