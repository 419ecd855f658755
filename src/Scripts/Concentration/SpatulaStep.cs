/*
 * Runs a stirring step when this object touches the one named otherName. It reactivates the
 * interaction tools; turns off clamping, dragging, drag rotation and repositioning; plays the mix
 * animation; and shrinks the sugar powder to zero over 15 seconds. When the animation ends,
 * AnimationEnd restores dragging, rotation and repositioning and sets isComplete. At instruction
 * index 9 it then completes the step directly; at any other index it asks BeakerGoNextStep whether
 * every listed SpatulaStep is done.
 */
using UnityEngine;
using DG.Tweening;
using Template;

namespace Concentration
{
    public class SpatulaStep : MonoBehaviour
    {
        [SerializeField]string otherName;
        [SerializeField]GameObject sugerPowder;
        SpatulaMixAnmation spatulaMixAnmation;
        RotateWhenDrag rotateWhenDrag;
        RepostionObject repostionObject;
        DragGameObject dragGameObject;
        ClampDragObjects clampDragObjects;
        public bool isComplete;
        private void Awake() {
            spatulaMixAnmation = GetComponent<SpatulaMixAnmation>();
            dragGameObject = GetComponent<DragGameObject>();
            repostionObject = GetComponent<RepostionObject>();
            rotateWhenDrag = GetComponent<RotateWhenDrag>();
            clampDragObjects = GetComponent<ClampDragObjects>();

        }
        private void OnTriggerEnter(Collider other)
        {
            if(other.gameObject.name == otherName){
                if (InteractionTools.instance)
                {
                   InteractionTools.instance.ActiveAll();  
                }
             
                // Movement is frozen before the animation starts so the object cannot be dragged
                // away while mixing.
                clampDragObjects.enabled = false;
                dragGameObject.blockDrag = true;
                rotateWhenDrag.enabled = false;
                repostionObject.enabled = false;
                spatulaMixAnmation.PlayMixAnimation(AnimationEnd);//to play the mix animation 
                sugerPowder.transform.DOScale(new Vector3(0f, 0f, 0f), 15f);
                
            }
        }
        void AnimationEnd(){
            rotateWhenDrag.enabled = true;
            dragGameObject.isDraging = false;
            dragGameObject.blockDrag = false;
            repostionObject.enabled = true;
            isComplete = true; // change value to true after mix 
            // At other indices StirRodStep completes the step only once every SpatulaStep in its
            // array has isComplete set.
            if(ListInstructionsManager.instance.currentIndex == 9){
               StepsOrderManager.instance.SetStepCompleted();
            }
            else{BeakerGoNextStep.instance.StirRodStep(); }
        }
    }
}
