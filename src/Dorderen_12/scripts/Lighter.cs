/*
 * Lights the flame when the object sharing the lighter's name enters this trigger. It plays the
 * fire clip once, shows the flame and invokes fireOn.
 */
using UnityEngine;
using UnityEngine.Events;

using Template;

namespace PopcornPressure_DORDEREN_12
{
    public class Lighter : MonoBehaviour
    {
        public bool isFiring;
        public UnityEvent fireOn;
        public UnityEvent fireOff;

        public GameObject lighter;
        public GameObject flame;

        public AudioClip fireSound;
        AudioSource audioSource;

        private void Awake()
        {
            audioSource = GetComponent<AudioSource>();
        }

        private void OnTriggerEnter(Collider other)
        {
            // While isFiring is true further entries are ignored. Nothing in this script sets it
            // back to false.
            if (isFiring)
            {
                return;
            }

            if (other.gameObject.name == lighter.gameObject.name)
            {
                StopAllCoroutines();
                audioSource.PlayOneShot(fireSound);
                isFiring = true;
                flame.SetActive(true);
                fireOn.Invoke();
            }
        }
    }
}
