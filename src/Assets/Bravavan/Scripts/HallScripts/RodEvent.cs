/*
 * Handles a rod in two phases. First, contact with objName locks the rod, points its return to
 * updatePostion, fills the material, plays the mix animation and blocks the other rod. Then, after
 * AnimationEnd hands control back, contact with plateName shows the papers, restores the return
 * point to initPostion, fires onDone, re-enables step switching and frees the other rod. The
 * OneTime flag separates the phases and is also read by RotateValues.
 */
using UnityEngine;
using UnityEngine.Events;
using Template;
using DG.Tweening;
namespace Electrical_attraction_and_repulsion
{
    public class RodEvent : MonoBehaviour
    {
        public string objName;
        public string plateName;
        public FillingSolotion materil;
        public Transform updatePostion;
        public Transform initPostion;
        DragGameObject drag;
        RepostionObject repostionObject;
        RotateWhenDrag rotateWhen;
        ObjectHight objectHight;
        Collider collider;
        public int stepIndex;
        SpatulaMixAnmation spatulaMixAnmation;
        bool oneTime;
        /// <summary>
        /// Nothing in this class sets it back to false, so the first phase runs once per rod.
        /// </summary>
        public bool OneTime { get => oneTime; set => oneTime = value; }
        public GameObject otherRod;
        public GameObject papers;
        public Quaternion restRotate;
        public UnityEvent onDone;
        public UnityEvent onActionHappend;

        void Start()
        {
            drag = GetComponent<DragGameObject>();
            repostionObject = GetComponent<RepostionObject>();
            rotateWhen = GetComponent<RotateWhenDrag>();
            collider = GetComponent<Collider>();
            spatulaMixAnmation = GetComponent<SpatulaMixAnmation>();
            objectHight = GetComponent<ObjectHight>();
        }
        private void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.name == objName && !OneTime)
            {
                if (EventsManager.instance)
                {
                    EventsManager.instance.DisableSwitchStepsOrder();
                }
                if (InteractionTools.instance)
                {
                    InteractionTools.instance.ActiveAll();
                }
                drag.blockDrag = true;
                // Until the plate contact, the rod returns to updatePostion instead of
                // initPostion.
                repostionObject.SetInitPostion(updatePostion);
                repostionObject.activeRepostion = false;
                rotateWhen.enabled = false;
                collider.enabled = false;
                objectHight.enabled = false;
                materil.Increase(100);
                spatulaMixAnmation.PlayMixAnimation(AnimationEnd);
                OneTime = true;
                // The other rod stays undraggable and cannot be lifted from now until this rod
                // touches the plate.
                BlockOtherRod();
            }
            // Runs on every plate contact after the first phase, because OneTime stays true.
            if (other.gameObject.name == plateName && OneTime)
            {
                papers.SetActive(true);
                repostionObject.SetInitPostion(initPostion);
                onDone.Invoke();
                if (EventsManager.instance)
                {
                    EventsManager.instance.EnableSwitchStepsOrder();
                }
                RestOtherRod();

            }
        }

        /// <summary>
        /// Called when the mix animation ends, giving the rod back to the user so it can be carried
        /// to the plate.
        /// </summary>
        private void AnimationEnd()
        {
            drag.blockDrag = false;
            repostionObject.activeRepostion = true;
            rotateWhen.enabled = true;
            collider.enabled = true;
            materil.Decrease(0);
            objectHight.enabled = true;
        }
        public void BlockOtherRod()
        {
            otherRod.GetComponent<DragGameObject>().blockDrag = true;
            otherRod.GetComponent<ObjectHight>().enabled = false;
        }
        public void RestOtherRod()
        {
            otherRod.GetComponent<DragGameObject>().blockDrag = false;
            otherRod.GetComponent<ObjectHight>().enabled = true;
        }
        /// <summary>
        /// Sets rotation to restRotate instantly, without a tween.
        /// </summary>
        public void EditRotate()
        {
            transform.rotation = restRotate;
        }
    }
}
