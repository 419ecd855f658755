/*
 * Runs the salt-mixing step once the spoon is tipped over the beaker. RotateOnEmpty turns the
 * spoon to a pouring angle and starts MixMaterials, which locks the spoon and beaker after 0.2 s
 * and plays the stir animation. Meanwhile ScaleDripTime shrinks the visible salt. MixSaltEnd runs
 * as the animation's completion callback: it restores dragging, marks the current step completed
 * and raises onDone.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Template;
using UnityEngine;
using UnityEngine.Events;

namespace Mixtures
{
    public class SaltInWater : MonoBehaviour
    {
        [SerializeField]private GameObject saltDrip;
        [SerializeField]private GameObject spoon;
        [SerializeField]private GameObject beaker;

        [SerializeField] private UnityEvent onDone;
        
        private RotateWhenDrag rotateWhenDrag;
        private RepostionObject repostionObject;
        
        
        void Awake()
        {
            repostionObject = GetComponent<RepostionObject>();
            rotateWhenDrag = GetComponent<RotateWhenDrag>();
        }

        public void RotateOnEmpty()
        {
            // Drag rotation is switched off here and again in MixMaterials; only MixSaltEnd turns
            // it back on.
            rotateWhenDrag.enabled = false;
            spoon.transform.DORotate(new Vector3(25, 100, 0), 0.3f);
            
            StartCoroutine(MixMaterials());
        }

        
        IEnumerator MixMaterials()
        {
            yield return new WaitForSeconds(0.2f);
            // The spoon's drag block is lifted again in MixSaltEnd, but this class does not turn
            // the spoon and beaker colliders back on.
            spoon.GetComponent<DragGameObject>().blockDrag = true;
            repostionObject.enabled = false;
            rotateWhenDrag.enabled = false;
            spoon.GetComponent<Collider>().enabled = false;
            // MixSaltEnd is passed as the completion callback, so the step completes only when the
            // animation reports that it has finished.
            spoon.GetComponent<SpatulaMixAnmation>().PlayMixAnimation(MixSaltEnd);
            beaker.GetComponent<Collider>().enabled = false;
            
            StartCoroutine(ScaleDripTime());
        }

        IEnumerator ScaleDripTime()
        {
            yield return new WaitForSeconds(2f);
            // The salt shrinks to zero over 5 s, starting about 2.2 s after RotateOnEmpty.
            saltDrip.transform.DOScale(new Vector3(0, 0, 0), 5);
        }
        

        void MixSaltEnd()
        {
            repostionObject.enabled = true;
            rotateWhenDrag.enabled = true;
            StepsOrderTemplate.instance.SetStepCompleted();
            spoon.GetComponent<DragGameObject>().blockDrag = false;
            
            onDone.Invoke();
        }
    }
}
