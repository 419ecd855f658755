/*
 * Plays the mix animation at index; index must lie within the array before Paly is called.
 */
using UnityEngine;

namespace YeastGrowth_DORDEREN_16
{
    public class PlaySpatulaAnimation : MonoBehaviour
    {
        public Template.SpatulaMixAnmation[] spatulaMixAnmation;
        public int index;
        public void Paly()
        {
            spatulaMixAnmation[index].PlayMixAnimation();
        }
    }
}
