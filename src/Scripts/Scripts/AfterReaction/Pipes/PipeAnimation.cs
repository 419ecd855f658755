/*
 * PlayAnimation waits one second, then sets the animator bool, plays the named state and moves the
 * camera lens. After another 2.5 seconds it shows an alert if isPip1 is set, clears the bool and
 * returns to the main camera. For pip3 it also hides obj at that point.
 */
using EvvitiaTemplate;
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;

namespace DetectingFats
{
    public class PipeAnimation : MonoBehaviour
    {
        public Animator pipAnim;
        public Beaker afterReactionBlend;
        public GameObject obj;

        public string animName;
        public string boolName;
        public bool isPip3;
        public bool isPip2;
        public bool isPip1;

        public void PlayAnimation()
        {
            StartCoroutine(PlayAfter());
        }


        IEnumerator PlayAfter()
        {

            yield return new WaitForSeconds(1);
            pipAnim.SetBool(boolName, true);
            pipAnim.Play(animName);
            // The camera lens moves while the animation plays. Both the camera and the animator
            // are restored in the same frame, 2.5 s later.
            CameraLenseManagerV1.instance.CameraLenseMovement(0);
           
            yield return new WaitForSeconds(2.5f);
            if (isPip1)
            {
                MessageRobot.instance.ShowTextMessageWith("AlertAnimationPip", false, 4f);
            }


            pipAnim.SetBool(boolName, false);
            CameraLenseManagerV1.instance.SwitchToMainCam();

            if (isPip3)
            {
                obj.gameObject.SetActive(false);
            }
           

        }

    }
}
