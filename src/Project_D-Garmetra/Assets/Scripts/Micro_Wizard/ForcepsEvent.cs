/*
 * Handles the forceps step at instruction 16. Touching the collider named EmptyForscepsCollider
 * locks the forceps, plays its mix animation and starts the drip, colour and root changes. The
 * animation's callback EndMix unlocks the tools, lets the filter paper return to its rest spot,
 * switches back to the main camera and marks step 16 complete.
 */
using DG.Tweening;
using MicroScope;
using EvvitiaTemplate;
using Template;
using UnityEngine;
namespace investigating_the_chromosomes
{
    public class ForcepsEvent : MonoBehaviour
    {
        public ChangeColorObject[] changeColor;
        public FillingSolotion[] roots;
        public GameObject filterPaper;
        public GameObject drip;
        public CameraLenseManagerV1 cameraLenseManagerV1;
        private SpatulaMixAnmation forceps;
        private DragGameObject dragGame;
        private RepostionObject repostionObject;
        private ObjectHight objectHight;
        private RotateWhenDrag whenDrag;
        private void Start()
        {
            forceps = GetComponent<SpatulaMixAnmation>();
            dragGame = GetComponent<DragGameObject>();
            repostionObject = GetComponent<RepostionObject>();
            objectHight = GetComponent<ObjectHight>();
            whenDrag = GetComponent<RotateWhenDrag>();
        }
        private void OnTriggerEnter(Collider other)
        {
            // The instruction check limits the action to step 16; contact at any other time does
            // nothing.
            if (other.gameObject.name == "EmptyForscepsCollider" && ListInstructionsManager.instance.currentIndex == 16)
            {
                InteractionTools.instance.ActiveAll();
                dragGame.blockDrag = true;
                repostionObject.activeRepostion = false;
                whenDrag.enabled = false;
                objectHight.enabled = false;
                forceps.PlayMixAnimation(EndMix);
                // Shrinks the drip to zero scale over four seconds while the animation plays.
                drip.transform.DOScale(new Vector3(0f, 0f, 0f), 4f);
                foreach (var item in changeColor)
                {
                    item.ChangeColor();
                }
                // Each root fill is raised to 100.
                foreach (var item in roots)
                {
                    item.Increase(100f);
                }
            }
        }
        private void EndMix()
        {
            dragGame.blockDrag = false;
            repostionObject.activeRepostion = true;
            whenDrag.enabled = true;
            objectHight.enabled = true;
            // Repositioning is enabled on the filter paper only here, so it can return only after
            // the forceps animation has finished.
            filterPaper.GetComponent<RepostionObject>().activeRepostion = true;
            cameraLenseManagerV1.SwitchToMainCam();
            StepsOrderTemplate.instance.SetStepCompleted(16);
        }
        
    }
}
