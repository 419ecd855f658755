/*
 * Plays the particle system on the first child when a collider named lighterName enters this
 * trigger. Start requires child 0 to carry a ParticleSystem.
 */
using Template;
using UnityEngine;

namespace DetectingItemsByFlame
{
    public class Flamer : MonoBehaviour
    {
        private ParticleSystem fireEffect;
        [SerializeField]
        private string lighterName;

        private void Start()
        {
            fireEffect = transform.GetChild(0).GetComponent<ParticleSystem>();
        }

        private void OnTriggerEnter(Collider other)
        {
            if (other.name.Equals(lighterName))
            {
                fireEffect.Play();
            }
        }
    }
}
