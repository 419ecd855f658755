/*
 * Handles the first click on a placed clay piece. It unblocks dragging of both the main clay and
 * this piece, turns off its box collider and calls Increase(100f) on the attached FillingSolotion.
 * It then runs the EventNextWithCount check, plays the shrink and refreshes the clay count. Only
 * the piece flagged isFirst moves to the next step.
 */
using UnityEngine;
using Template;

namespace ElementAndCompoundModelingAndCompound392
{
    public class SingleClayHandle : MonoBehaviour
    {
        public DragGameObject mainClay;
        public EventNextWithCount eventNextWithCount;
        public ClayHandle clayHandle;
        public bool isFirst;
        public bool done;
        private DragGameObject dragGameObject;
        private NextStepTemplate nextStepTemplate;
        private FillingSolotion fillingSolotion;
        private ShrinkObject shrinkObject;
        private BoxCollider BoxCollider;


        private void Awake()
        {
            dragGameObject = GetComponent<DragGameObject>();
            nextStepTemplate = GetComponent<NextStepTemplate>();
            fillingSolotion = GetComponent<FillingSolotion>();
            shrinkObject = GetComponent<ShrinkObject>();
            BoxCollider = GetComponent<BoxCollider>();
        }

        private void OnMouseDown()
        {
            // done makes the handler run once; because the field is public, a piece already marked
            // done ignores clicks.
            if (!done)
            {
                done = true;
                mainClay.blockDrag = false;
                BoxCollider.enabled = false;
                dragGameObject.blockDrag = false;
                fillingSolotion.Increase(100f);
                eventNextWithCount.Check();
                shrinkObject.Play();
                clayHandle.SetCount();
                if (isFirst)
                    nextStepTemplate.GoNextStep();

            }
        }
    }
}
