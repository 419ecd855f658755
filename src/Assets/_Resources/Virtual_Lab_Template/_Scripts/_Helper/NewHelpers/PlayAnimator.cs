/*
 * Sets a named bool parameter on the assigned Animator, to true in Play and to false in Stop.
 */
using UnityEngine;

namespace Template
{
    public class PlayAnimator : MonoBehaviour
    {
        public Animator anm;
        public void Play(string name)
        {
            anm.SetBool(name,true);
        }
        public void Stop(string name)
        {
            anm.SetBool(name,false);
        }
    }
}
