/*
 * Starts and stops a mixing animation through the IsMixing bool on anim's Animator, and plays or
 * stops the AudioSource on this object along with it.
 */
using UnityEngine;

namespace paper_recycle
{
    public class ButtonManager : MonoBehaviour
    {
        public GameObject setRotate;
        public GameObject anim;
        private AudioSource audioSource;

        private void Start()
        {
            // The AudioSource has to be on this same object, or both methods fail.
            audioSource = GetComponent<AudioSource>();
        }

        public void ButtonClick()
        {
            anim.GetComponent<Animator>().SetBool("IsMixing", true);
            audioSource.Play();
        }

        public void StopAnimation()
        {
            anim.GetComponent<Animator>().SetBool("IsMixing", false);
            audioSource.Stop();
        }
    }
}
