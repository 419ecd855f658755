/*
 * Forwards to the ListTools singleton's Play so an editor event can trigger it.
 */
using UnityEngine;

namespace YeastGrowth_DORDEREN_16
{
    public class PlayTools : MonoBehaviour
    {
        public void Play()
        {
            Template.ListTools.instance.Play();
        }
    }
}
