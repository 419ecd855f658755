/*
 * Runs the spatula mixing step. MixSoduim turns off step switching, locks the object's dragging,
 * repositioning and drag rotation, and plays the mix animation with EndMix as its callback. EndMix
 * restores those three, repositions the tools and completes the current step. Start caches the
 * four sibling components, so MixSoduim must not run before Start.
 */
using UnityEngine;
using Template;

namespace ProveOxygenGas
{
    /// <summary>
    /// to control soduim mixing with spatula
    /// </summary>
    public class MixSoduimEvent : MonoBehaviour
    {
        public ShrinkObject shrinkObject;
       
        private RepostionObject repostion;
        private DragGameObject dragGame;
        private RotateWhenDrag rotateWhen;
        private SpatulaMixAnmation spatulaMix;

        /// <summary>
        /// Components are looked up on this same object; a missing one leaves its field null.
        /// </summary>
        private void Start()
        {
            dragGame = GetComponent<DragGameObject>();
            repostion = GetComponent<RepostionObject>();
            rotateWhen = GetComponent<RotateWhenDrag>();
            spatulaMix = GetComponent<SpatulaMixAnmation>();
        }

        /// <summary>
        /// play  animation of spatula
        /// </summary>
        public void MixSoduim()
        {
            // EventsManager is optional here; the check lets the scene run without it.
            if (EventsManager.instance)
                EventsManager.instance.DisableSwitchStepsOrder();

            dragGame.blockDrag = true;
            repostion.activeRepostion = false;
            rotateWhen.enabled = false;
            // The locks set above stay on until EndMix is called back.
            spatulaMix.PlayMixAnimation(EndMix);
        }

        /// <summary>
        /// when finish animation
        /// </summary>
        private void EndMix()
        {
            dragGame.blockDrag = false;
            repostion.activeRepostion = true;
            rotateWhen.enabled = true;
            if (EventsManager.instance)
            {
                EventsManager.instance.RepostionTools();
            }

            StepsOrderManager.instance.SetStepCompleted();
        }
    }
}
