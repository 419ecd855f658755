/*
 * A trigger that reacts to three tubes entering it. Tube1 and Tube2 each play their fire particles
 * and the audio source. Tube3 is only recorded. When anything leaves the trigger after all three
 * have entered at least once, the instruction is completed.
 */
using Template;
using UnityEngine;

namespace ReactionOfMetalsWithWater
{
    public class Flames : MonoBehaviour
    {

        public GameObject Tube1;
        public GameObject Tube2;
        public GameObject Tube3;
        public ParticleSystem Tube1Fire;
        public ParticleSystem Tube2Fire;
        public AudioSource audio;

        bool t1 = false;
        bool t2 = false;
        bool t3 = false;


        private void OnTriggerEnter(Collider other)
        {
            // InteractionTools.ActiveAll runs on every entry, including colliders that are not one
            // of the tubes.
            InteractionTools.instance.ActiveAll();
            if (other.gameObject == Tube1)
            {
                Tube1Fire.Play(Tube1Fire);
                audio.Play();
                t1 = true;
            }
            if (other.gameObject == Tube2)
            {
                Tube2Fire.Play(Tube2Fire);
                audio.Play();
                t2 = true;
            }
            if (other.gameObject == Tube3)
            {
                t3 = true;
            }
        }
        private void OnTriggerExit(Collider other)
        {
            // The flags are never reset, so once all three are set, every later exit calls
            // SetComplete again.
            if (t1 && t2 && t3)
                ListInstructionsManager.instance.SetComplete();
        }
    }
}
