/*
 * Drives a fan demonstration from two UI actions. Differences starts the fan animation, moves the
 * object and the boat to points 0 and 3, plays a sound, locks button2 and sets matChanged.
 * ButtonOff does nothing until ActiveButton clears matChanged. After that it stops the fan,
 * rotates to 1, moves both objects to points 1 and 4, plays the sound and completes the step.
 */
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace the_effect_of_force_on_bodies
{
    public class FanManager : MonoBehaviour
    {
        public GameObject button;
        public GameObject button2;
        public Material[] mat;
        public bool matChanged;
        private bool buttonOff;
        public MoveToPoint moveToPoint;
        public Animator anim;
        public SetRotateObject setRotateObject;
        public RepostionObject repostionObject;
        public MoveToPoint boatmoveToPoint;
        public AudioSource audioSource;
        public AudioClip audioClip;


        public void Differences()
        {
            moveToPoint.MoveTo(0);
            anim.SetBool("Fan", true);
            matChanged = true;
            button2.GetComponent<Button>().interactable = false;
            // Step switching is disabled here while the fan runs.
            EventsManager.instance.DisableSwitchStepsOrder();
            boatmoveToPoint.MoveTo(3);
            audioSource.PlayOneShot(audioClip);
        }

        public void ButtonOff()
        {
            if (!matChanged)
            {
                anim.SetBool("Fan", false);
                button2.GetComponent<Button>().interactable = false;
                setRotateObject.SetRotation(1);
                buttonOff = true;
                moveToPoint.MoveTo(1);
                audioSource.PlayOneShot(audioClip);
                StepsOrderTemplate.instance.SetStepCompleted();
                boatmoveToPoint.MoveTo(4);
            }
        }

        public void ActiveButton()
        {
            matChanged = false;
        }
    }
}
