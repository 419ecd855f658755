/*
 * Wraps the glass slab's Template-namespace components, found in Start, so other code can unlock
 * dragging, turn repositioning back on, and read or set the fixed flag. When it enters a collider
 * whose name contains otherName, it stops its Refraction Drag. It then asks ExperimentManager to
 * check whether every tool is placed.
 */
using DG.Tweening;
using UnityEngine;
using Template;

namespace Refraction
{
    public class GlassSlab : MonoBehaviour{

        #region Inspector Variables
        [SerializeField]
        private string name;
        [SerializeField]
        private string otherName;
        #endregion

        #region Varaibles
        DragGameObject dragGameObject;
        RepostionObject repostionObject;
        /// <summary>
        /// This is Template.FixObject, a different type from Refraction.FixObject, which
        /// Drag.OnMouseUp looks for.
        /// </summary>
        Template.FixObject fixObject;
        #endregion

        /// <summary>
        /// The public methods below throw if called before Start or when a component is missing.
        /// </summary>
        void Start() {
            dragGameObject = GetComponent<DragGameObject>();
            repostionObject = GetComponent<RepostionObject>();
            fixObject = GetComponent<Template.FixObject>();
        }
        public void EnableDragging() {
            dragGameObject.blockDrag = false;
        }

        /// <summary>
        /// Turning repositioning back on also clears the fixed flag, so the slab counts as unplaced
        /// again.
        /// </summary>
        public void EnableRepostion() {
            repostionObject.enabled = true;
            fixObject.isFixed = false;
        }
        public bool IsFixed() {
            return fixObject.isFixed;
        }

        public void setIsFixed(bool value) {
            fixObject.isFixed = value;
        }

        #region on trigger
        private void OnTriggerEnter(Collider other) {
            // Substring match, so any object whose name contains otherName counts as the slab's
            // slot.
            if (!other.gameObject.name.Contains(otherName))
                return;

            if ((bool)(Object)GetComponent<Drag>()) {
                GetComponent<Drag>().canMoving = false;
            }
            if ((bool)(Object)GetComponent<Drag>()) {
                GetComponent<Drag>().enabled = false;
            }
            // Runs on every matching entry, including repeats.
            ExperimentManager.instance.EveryToolInCorrectPosition();
            
        }
        #endregion
    }
}
