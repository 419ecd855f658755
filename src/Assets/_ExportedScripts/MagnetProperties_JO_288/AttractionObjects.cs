/*
 * Makes an object follow a dragged magnet for a limited time and then puts it back. If
 * IsTriggerEnter is called while the magnet is being dragged, the object is parented to the
 * magnet, the magnet's ClampDragObjects receives this object's clampValues, and step switching is
 * disabled. The attachment ends when the drag ends or 3 s later, whichever comes first. EndDrag
 * restores the old parent and the start position, frees the magnet's
 * MagnetQuestionTryingAttraction, invokes onExit and re-enables switching.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Template;
using UnityEngine.Events;

namespace MagnetProperties_JO_288
{
    public class AttractionObjects : MonoBehaviour
    {
        public ClampValues clampValues;
        public GameObject magnet;
        public GameObject oldParent;
        public bool isDone;

        public UnityEvent onExit;

        DragGameObject dragGameObject;
        /// <summary>
        /// World position captured in Awake and restored by every effective EndDrag.
        /// </summary>
        Vector3 initPostion;
        ClampDragObjects calmpScript;

        bool isStart;
        private void Awake()
        {
            dragGameObject = magnet.GetComponent<DragGameObject>();
            initPostion = transform.position;
        }
        private void Start()
        {
            // Ending the drag stops the 3 s timer and resets the clamp at once. It then ends the
            // attachment without the delayed reset, so isDone is not set on this path.
            dragGameObject.onEndDrag.AddListener(() =>
            {
                StopAllCoroutines();
                if (calmpScript)
                {
                    calmpScript.RestValues();
                }
                EndDrag(false);

            });
        }
        public void IsTriggerEnter()
        {
            // The clamp component is fetched on each call because EndDrag's delayed reset and the
            // drag-end listener both use this reference.
            calmpScript = magnet.GetComponent<ClampDragObjects>();
            if (dragGameObject.isDraging)
            {
                isStart = true;
                if (EventsManager.instance)
                {
                    EventsManager.instance.DisableSwitchStepsOrder1();
                }
                calmpScript.clampValues = clampValues;
                transform.SetParent(magnet.transform, true);
                StartCoroutine(IsEndDrag(true));
            }
        }


        IEnumerator IsEndDrag(bool waitClamp)
        {
            yield return new WaitForSeconds(3);
            EndDrag(true);
        }

        /// <summary>
        /// isStart makes EndDrag act once per attachment, so whichever of the timer or the drag-end
        /// listener comes second returns early. Only the timer path passes wait as true.
        /// </summary>
        void EndDrag(bool wait)
        {
            if (!isStart)
            {
                return;
            }
            isStart = false;
            transform.SetParent(oldParent.transform);
            transform.position = initPostion;
            magnet.GetComponent<MagnetQuestionTryingAttraction>().haveTool = false;
            magnet.GetComponent<MagnetQuestionTryingAttraction>().DealWithCollider(true);
            onExit.Invoke();
            if (wait)
            {
                StartCoroutine(ResetClamp());
            }

            if (EventsManager.instance)
            {
                EventsManager.instance.EnableSwitchStepsOrder1();
            }
        }
        /// <summary>
        /// Resets the clamp 1.5 s after a timed-out attachment and only then sets isDone.
        /// </summary>
        IEnumerator ResetClamp()
        {
            yield return new WaitForSeconds(1.5f);
            calmpScript.RestValues();
            isDone = true;

        }
    }
}
