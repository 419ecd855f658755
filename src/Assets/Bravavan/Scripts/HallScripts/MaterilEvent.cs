/*
 * Reacts to contact with a collider named objName, but only while the current instruction is one
 * of stepIndex. The object is locked in place, its FillingSolotion is filled and a mix animation
 * plays. When the animation ends, interaction is restored, the fill is emptied and onComplete
 * fires. Step 11 is then marked complete in StepsOrderTemplate, and step 13 also shows a hint.
 */
using UnityEngine;
using UnityEngine.Events;
using Template;
using DG.Tweening;
namespace Electrical_attraction_and_repulsion
{
    public class MaterilEvent : MonoBehaviour
    {
        public string objName;
        DragGameObject drag;
        RepostionObject repostionObject;
        RotateWhenDrag rotateWhen;
        Collider collider;
        SpatulaMixAnmation spatulaMixAnmation;
        FillingSolotion materil;
        public UnityEvent onComplete;
        public int[] stepIndex;
        /// <summary>
        /// Caches this object's components. Both the trigger handler and the animation callback use
        /// them without null checks.
        /// </summary>
        void Start()
        {
            drag = GetComponent<DragGameObject>();
            repostionObject = GetComponent<RepostionObject>();
            rotateWhen = GetComponent<RotateWhenDrag>();
            collider = GetComponent<Collider>();
            spatulaMixAnmation = GetComponent<SpatulaMixAnmation>();
            materil = GetComponent<FillingSolotion>();
        }
        private void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.name == objName)
            {
                // Each stepIndex entry equal to the current step runs the lock-and-mix block.
                for (int i = 0; i < stepIndex.Length; i++)
                {
                    if (ListInstructionsManager.instance.currentIndex == stepIndex[i])
                    {
                        if (EventsManager.instance)
                        {
                            EventsManager.instance.DisableSwitchStepsOrder();
                        }
                        if (InteractionTools.instance)
                        {
                            InteractionTools.instance.ActiveAll();
                        }
                        // Locks the object for the animation: no drag, no return, no rotation
                        // while dragging, and no further trigger contacts.
                        drag.blockDrag = true;
                        repostionObject.activeRepostion = false;
                        rotateWhen.enabled = false;
                        collider.enabled = false;
                        collider.isTrigger = false;
                        materil.Increase(100);
                        spatulaMixAnmation.PlayMixAnimation(AnimationEnd);
                    }
                }

            }
        }

        /// <summary>
        /// Callback passed to PlayMixAnimation. It re-enables the collider but leaves isTrigger as
        /// false.
        /// </summary>
        private void AnimationEnd()
        {
            drag.blockDrag = false;
            repostionObject.activeRepostion = true;
            rotateWhen.enabled = true;
            collider.enabled = true;
            materil.Decrease(0);
            onComplete.Invoke();
            if (ListInstructionsManager.instance.currentIndex == 13)
            {
                MessageRobot.instance.ShowTextMessageWithSizeEXPType("AlertMoveOtherGlassRodToHook", false, 4, MessageSize.Mid, ExpiremntType.Instruction);

            }
            if (EventsManager.instance)
            {
                EventsManager.instance.RepostionTools();
            }
            // Marks step 11 complete, whichever stepIndex entry started the mix.
            StepsOrderTemplate.instance.SetStepCompleted(11);

        }
    }
}
