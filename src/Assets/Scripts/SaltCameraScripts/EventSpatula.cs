/*
 * Runs a mixing step when the spatula enters the named collider. Dragging, rotation and
 * repositioning are locked while the mix animation plays. When it ends, they are restored and the
 * beaker is turned white and filled. After a delay, the step is marked completed and the solution
 * fades to white.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Template;
namespace Salt
{
    public class EventSpatula : MonoBehaviour
    {
        [SerializeField] string otherName;
        [SerializeField] float waitTime =  3;
        [SerializeField] GameObject soloution;
        [SerializeField] SkinnedMeshRenderer blendBeaker;
        [SerializeField] HighlightObject beaker;
        StepData stepData;
        SpatulaMixAnmation spatulaMixAnmation;
        RotateWhenDrag rotateWhenDrag;
        RepostionObject repostionObject;
        DragGameObject dragGameObject;
        void Awake()
        {
            spatulaMixAnmation = GetComponent<SpatulaMixAnmation>();
            stepData = GetComponent<StepData>();
            rotateWhenDrag = GetComponent<RotateWhenDrag>();
            dragGameObject = GetComponent<DragGameObject>();
            repostionObject = GetComponent<RepostionObject>();
        }

        private void OnTriggerEnter(Collider other)
        {
            // Matches by GameObject name only, so any collider named exactly otherName starts the
            // mix.
            if(other.gameObject.name == otherName)
            {
                dragGameObject.blockDrag = true;
                rotateWhenDrag.enabled = false;
                repostionObject.enabled = false;
                // AnimationEnd is handed over as the completion callback, so the rest of the step
                // continues there.
                spatulaMixAnmation.PlayMixAnimation(AnimationEnd);
            }
        }
        IEnumerator NextStep()
        {
            yield return new WaitForSeconds(waitTime);
            // Waits waitTime seconds first (3 by default). The Salt StepsOrderManager's Awake must
            // already have set instance.
            StepsOrderManager.instance.SetStepCompleted(stepData.stepIndex);
            soloution.GetComponent<Renderer>().material.DOColor(Color.white , 2);
            
        }

        void AnimationEnd()
        {
            rotateWhenDrag.enabled = true;
            dragGameObject.isDraging = false;
            dragGameObject.blockDrag = false;
            repostionObject.enabled = true;
            blendBeaker.GetComponent<Renderer>().material.color = Color.white;
            beaker.FillMaterial();
            StartCoroutine(NextStep());
        }
    }
}
