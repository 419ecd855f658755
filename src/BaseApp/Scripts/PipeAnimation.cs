/*
 * Plays a pipette animation and its colour reaction in three chained stages. PlayAnimation
 * triggers the first CorotinePause. Its callback, PlayAfter, starts the animator and the focus
 * camera and then triggers the second pause. StartReaction tweens the colours and triggers the
 * third, and ResetCam ends the animation and restores the camera. Each stage only starts the next
 * one, so the stages run in this order after each PlayAnimation call.
 */
using DG.Tweening;
using UnityEngine;
using Template;
using UnityEngine.Events;

namespace DetectingOfProtein
{
    public class PipeAnimation : MonoBehaviour
    {
        public Animator pipAnim;
        public GameObject coloringBlend;
        public GameObject reactionObj;
        public GameObject blockCube;

        public Color color;
        public string animName;
        public string boolName;

        public bool reactionPip;
        public bool isPipOne;

        CorotinePause corotinePause;
        CorotinePause corotinePause1;
        CorotinePause corotinePause2;

       

        /// <summary>
        /// All three pause helpers are built and started here, so PlayAnimation must not run before
        /// Start.
        /// </summary>
        private void Start()
        {
            corotinePause = new CorotinePause(1f,  PlayAfter);
            corotinePause1 = new CorotinePause(2f, StartReaction);
            corotinePause2 = new CorotinePause(2.5f, ResetCam);
            corotinePause.StartEvents();
            corotinePause1.StartEvents();
            corotinePause2.StartEvents();
        }

        private void OnDestroy()
        {
            corotinePause.OnDestroyEvents();
            corotinePause1.OnDestroyEvents();
            corotinePause2.OnDestroyEvents();
        }

        public void PlayAnimation()
        {
            
            // Only instruction steps 5 and 6 start the chain; on any other step the call does
            // nothing.
            if (ListInstructionsManager.instance.currentIndex == 5)
            {
                corotinePause.StartCorotinePause();
            }
            if (ListInstructionsManager.instance.currentIndex == 6)
            {
                corotinePause.StartCorotinePause();
            }

        }

        //for camera focus
        void PlayAfter()
        {
            // The bool is set before Play and cleared in ResetCam, and blockCube stays active for
            // the whole sequence.
            pipAnim.SetBool(boolName, true);
            pipAnim.Play(animName);
            blockCube.SetActive(true);
            //switch camera
            FPSManager.instance.SetFocusCameraOn();
            corotinePause1.StartCorotinePause();
            
        }

        //to chage color object
        void StartReaction()
        {
            // The blend colour tweens to color over 5 seconds; the reaction object, when used,
            // tweens over 3.
            coloringBlend.GetComponent<Renderer>().material.DOColor(color, 5f);
            if (reactionPip)
            {
                reactionObj.SetActive(true);
                reactionObj.GetComponent<Renderer>().material.DOColor(color, 3f);
            }
            corotinePause2.StartCorotinePause();
        }

        void ResetCam()
        {
            if (isPipOne)
            {
                // Only the pipette flagged isPipOne shows the alert, keyed by the shared constant.
                MessageRobot.instance.ShowTextMessageWith(Constants.AlertAnimationPip, false, 5);
            }
            pipAnim.SetBool(boolName, false);
            blockCube.SetActive(false);
            //reset camera
            FPSManager.instance.SetFocusCameraOff();
            //this object exist in higher than Pip
            if (reactionPip)
            {
                coloringBlend.SetActive(false);
            }
        }

    }
}
