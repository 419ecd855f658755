/*
 * Watches a pipette until its SimplePippet reports filled, then reacts once. It hooks the end of
 * the pipette's drag to open the holder and starts a coroutine. The coroutine rotates the pipette,
 * fires afterFill, moves the pipette body to the target's Y and Z, and closes the holder after a
 * delay. The holder is driven through the animator's HolderOpen bool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Pippet;
using DG.Tweening;
using UnityEngine.Events;

namespace CellularRespiration_DORDEREN_22
{
    public class PippetAnimation : MonoBehaviour
    {
        [SerializeField] Animator animator;
        [SerializeField] GameObject pippet;
        [SerializeField] GameObject pippetBody;
        [SerializeField] UnityEvent afterFill;
        [SerializeField] float time;
        [SerializeField] float waitingTime;
        [SerializeField] float waitingTimeClose;
        [SerializeField] Vector3 rotate;
        [SerializeField] Transform move;
        /// <summary>
        /// Latches after the first fill, so the listener and coroutine are added only once.
        /// </summary>
        bool isFill;

        private void Start()
        {
            animator = GetComponent<Animator>();
        }
        void Update()
        {
            if(pippet.GetComponent<SimplePippet>().isFill && !isFill)
            {
                // The listener stays attached, so every later drag end reopens the holder.
                pippet.GetComponent<Template.DragGameObject>().onEndDrag.AddListener(() => {
                    OpenHolder();
                });
                isFill = true;
                StartCoroutine(RotatePippet());
            }
        }
        public void CloseHolder()
        {
            animator.SetBool("HolderOpen", false);
        }
        public void OpenHolder()
        {
            animator.SetBool("HolderOpen", true);
        }
        IEnumerator RotatePippet()
        {
            yield return new WaitForSeconds(waitingTime);
            // The coroutine does not wait for this rotation tween, so afterFill and the position
            // moves run as the rotation begins.
            pippet.transform.DORotate(rotate, time);
            
                afterFill.Invoke();
            // Zero-length tweens place the body at move's Y and Z at once and leave X unchanged.
            pippetBody.transform.DOMoveY(move.position.y, 0f);
            pippetBody.transform.DOMoveZ(move.position.z, 0f);
            yield return new WaitForSeconds(waitingTimeClose);
            CloseHolder();
        }
    }
}
