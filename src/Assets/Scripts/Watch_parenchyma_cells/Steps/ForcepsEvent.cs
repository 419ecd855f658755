/*
 * Starts the cut at instruction step 7 when this tool enters the trigger named by sliceCollider.
 * It plays the mix animation while the tool is locked in place. The animation's callback, EndCut,
 * then restores the tool, unblocks the slide and completes step 7.
 */
using Template;
using UnityEngine;

namespace Watch_parenchyma_cells
{
    public class ForcepsEvent : MonoBehaviour
    {
        public string sliceCollider = "PetriDish";

        DragGameObject dragGame;
        RepostionObject repostion;
        RotateWhenDrag rotateWhenDrag;
        SpatulaMixAnmation spatulaMix;
        ObjectHight objectHight;

        public DoAfter doAfter;
        public BlockDragObjects slide;

        void Start()
        {
            dragGame = GetComponent<DragGameObject>() as DragGameObject;
            repostion = GetComponent<RepostionObject>() as RepostionObject;
            rotateWhenDrag = GetComponent<RotateWhenDrag>() as RotateWhenDrag;
            spatulaMix = GetComponent<SpatulaMixAnmation>() as SpatulaMixAnmation;
            objectHight = GetComponent<ObjectHight>() as ObjectHight;
        }

        private void OnTriggerEnter(Collider other)
        {
            // Both the name and instruction index 7 must match. Disabling the other collider keeps
            // the same object from starting the cut twice.
            if (other.gameObject.name == sliceCollider && ListInstructionsManager.instance.currentIndex == 7)
            {
                /// Use Objects
                InteractionTools.instance.ActiveAll();

                other.GetComponent<Collider>().enabled = false;
                objectHight.enabled = false;
                dragGame.blockDrag = true;
                repostion.activeRepostion = false;
                rotateWhenDrag.enabled = false;
                // EndCut runs as the animation's completion callback, while doAfter is triggered
                // at once without waiting for it.
                spatulaMix.PlayMixAnimation(EndCut);
                doAfter.DoEventAfter();
            }
        }

        void EndCut()
        {
            dragGame.blockDrag = false;
            repostion.activeRepostion = true;
            rotateWhenDrag.enabled = true;
            slide.UnBlockDarg();
            EvvitiaTemplate.CameraLenseManagerV1.instance.SwitchToMainCam();
            StepsOrderTemplate.instance.SetStepCompleted(7);
            if (EventsManager.instance)
            {
                EventsManager.instance.RepostionTools();
            }
        }
    }
}
