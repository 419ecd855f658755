/*
 * Rubbing a Pars object against this trigger plays the attached sound and calls the par's
 * ChangeColor, which marks it as sanded; every new contact repeats both.
 */
using UnityEngine;

namespace Replacment
{
    public class SandPaper : MonoBehaviour
    {

        AudioSource paperSound;

        void Start()
        {
            paperSound = GetComponent<AudioSource>();
        }
        private void OnTriggerEnter(Collider other)
        {
            Pars pars = other.GetComponent<Pars>();

            if (pars != null)
            {
                paperSound.Play();
                pars.ChangeColor();
            }
        }
    }
}
