/*
 * When the spoon enters the beaker's collider, it locks itself and plays the mix animation. When
 * the animation ends, it swaps the sugar drips for the mixed material and restores repositioning
 * and rotate-on-drag. It also unblocks the beaker, completes step 6 and sends an LRS event. All
 * helper components are fetched in Start from this same object.
 */
using Template;
using UnityEngine;

namespace BlackSnake
{
    public class AnimtionSpoon : MonoBehaviour
    {
        public GameObject mixMaterial;
        public GameObject sugerDrips;

        public BlockDragObjects dragBeaker;

        SpatulaMixAnmation spoon;
        DragGameObject dragGame;
        RepostionObject repostionObject;
        RotateWhenDrag whenDrag;
        ClampDragObjects clampDrag;
        const string beaker = "beakerColl";
        NextStepTemplate nextStep;

        // Start is called before the first frame update
        void Start()
        {
            repostionObject = GetComponent<RepostionObject>();
            whenDrag = GetComponent<RotateWhenDrag>();
            clampDrag = GetComponent<ClampDragObjects>();
            spoon = GetComponent<SpatulaMixAnmation>();
            nextStep = GetComponent<NextStepTemplate>();
            dragGame = GetComponent<DragGameObject>();
        }

        private void OnTriggerEnter(Collider other)
        {
            if(other.gameObject.name == beaker)
            {
                dragGame.blockDrag = true;

                if (EventsManager.instance)
                    EventsManager.instance.RemovePicked();

                // Disabling the collider keeps the spoon from triggering the mix again. The
                // collider, clamping and the drag block are not restored in AnimationEnd.
                GetComponent<Collider>().enabled = false;
                repostionObject.enabled = false;
                whenDrag.enabled = false;
                clampDrag.enabled = false;
                spoon.PlayMixAnimation(AnimationEnd);
            }
        }

        void AnimationEnd()
        {
            sugerDrips.SetActive(false);
            mixMaterial.SetActive(true);
            repostionObject.enabled = true;
            whenDrag.enabled = true;
            dragBeaker.UnBlockDarg();
            StepsOrderTemplate.instance.SetStepCompleted(6);
            XAPISender.instance.SendLRSEvent("Spoon Mixed The Mixture", "http://adlnet.gov/expapi/verbs/completed", string.Empty);
        }
    }
}
