/*
 * Runs the sieve steps. A click during instruction 6 starts, once only, the mixing animation, the
 * dust particles and a fill toward 100, and blocks step switching. NextStep completes the step,
 * frees dragging and disables the animator. SoundPlay plays a one-shot clip, and RockCounter
 * completes a step on its thirteenth call.
 */
using UnityEngine;
using Template;
namespace Separation_of_a_mixture_of_more_than_two_substances
{
    public class SieveManager : MonoBehaviour
    {
        Animator anim;
        DragGameObject dragGameObject;
        AudioSource audioSource;
        public ParticleSystem[] particleDust;
        public FillingSolotion fillingSolotion;
        public int counter;
        public AudioClip clip;


        bool mixed;

        private void Start()
        {
            anim = GetComponent<Animator>();
            dragGameObject = GetComponent<DragGameObject>();
            audioSource = GetComponent<AudioSource>();

        }
        private void OnMouseDown()
        {
            if (ListInstructionsManager.instance.currentIndex == 6 && !mixed)
            {
                EventsManager.instance.DisableSwitchStepsOrder();
                anim.SetBool("Mix", true);
                particleDust[0].Play();
                particleDust[1].Play();
                fillingSolotion.Increase(100);
                mixed = true;
            }
        }

        void NextStep()
        {
            StepsOrderTemplate.instance.SetStepCompleted();
            dragGameObject.blockDrag = false;
            anim.enabled = false;
        }
        void SoundPlay()
        {
            audioSource.PlayOneShot(clip);
        }

        public void RockCounter()
        {
            counter++;

            // Only the exact count of 13 completes the step; later calls keep counting without
            // completing it again.
            if (counter == 13)
            {
                StepsOrderTemplate.instance.SetStepCompleted();
            }
        }
    }
}
