/*
 * Runs the mixing step for the copper spatula. AllMaterialsAdded activates the interaction tools,
 * disables step switching and freezes the spatula's drag, repositioning, rotation and height
 * helpers. It then plays the mix animation with EndMix as the callback. EndMix fills the highlight
 * material, restores every helper, repositions the tools and completes the current step. Start
 * must run first, because it caches the helpers.
 */
using UnityEngine;
using Template;

namespace Electroplating
{
    public class CopperSpatula : MonoBehaviour
    {
        public HighlightObject highlight;
        RepostionObject repostion;
        DragGameObject dragGame;
        RotateWhenDrag rotateWhen;
        SpatulaMixAnmation spatulaMix;
        ObjectHight objectHight;

        private void Start()
        {
            dragGame = GetComponent<DragGameObject>();
            repostion = GetComponent<RepostionObject>();
            rotateWhen = GetComponent<RotateWhenDrag>();
            spatulaMix = GetComponent<SpatulaMixAnmation>();
            objectHight = GetComponent<ObjectHight>();
        }

        public void AllMaterialsAdded()
        {
            // Either manager can be absent from a scene, so its call is skipped when there is no
            // instance.
            if(InteractionTools.instance)
                InteractionTools.instance.ActiveAll();

            if(EventsManager.instance)
                EventsManager.instance.DisableSwitchStepsOrder();

            dragGame.blockDrag = true;
            repostion.activeRepostion = false;
            rotateWhen.enabled = false;
            objectHight.enabled = false;
            spatulaMix.PlayMixAnimation(EndMix);
        }

        void EndMix(){
            highlight.FillMaterial();
            dragGame.blockDrag = false;
            repostion.activeRepostion = true;
            rotateWhen.enabled = true;
            objectHight.enabled = true;

            if(EventsManager.instance)
                EventsManager.instance.RepostionTools();

            StepsOrderManager.instance.SetStepCompleted();
        }
    }
}
