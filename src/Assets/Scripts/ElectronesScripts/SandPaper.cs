/*
 * When a collider carrying ColorChangeOnScratch enters this trigger, plays the sanding sound and
 * moves that strip one colour forward. Other colliders are ignored.
 */
using UnityEngine;
using Template;

namespace Electrones
{
    public class SandPaper : MonoBehaviour
    {
        AudioSource audioSource;
        void Start()
        {
            audioSource = GetComponent<AudioSource>();
            
        }
        private void OnTriggerEnter(Collider other)
        {

            ColorChangeOnScratch colorChangeOnScratch = other.GetComponent<ColorChangeOnScratch>();
            if (colorChangeOnScratch != null)
            {
                audioSource.Play();
                colorChangeOnScratch.ChangeColor();
            }
        }
    }
}
