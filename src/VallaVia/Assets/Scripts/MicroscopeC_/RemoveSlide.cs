/*
 * Takes a slide back off the microscope. It stops the slide following its target, lets it be
 * dragged, unfixes it, turns its collider back on and clears the manager's screen. A click runs
 * the full version, which also enables RepostionObject; RemoveWithoutRepostion leaves that
 * component as it is.
 */
using Template;
using UnityEngine;
using UnityStandardAssets.Utility;

namespace MicroScope
{
    public class RemoveSlide : MonoBehaviour
    {
        public DragGameObject drag;
        public RepostionObject repostionObject;
        public FollowTarget followTarget;
        public FixObject fixObject;
        public BoxCollider boxCollider;

        public void OnMouseDown()
        {
            RemoveSlideAndReposion();
        }
        public void RemoveSlideAndReposion()
        {
            repostionObject.enabled = true;
            followTarget.enabled = false;
            drag.blockDrag = false;
            fixObject.isFixed = false;
            boxCollider.enabled = true;
            LensMicroScopeManager.instance.ResetImage();
        }
        public void RemoveWithoutRepostion()
        {
            followTarget.enabled = false;
            drag.blockDrag = false;
            fixObject.isFixed = false;
            boxCollider.enabled = true;
            LensMicroScopeManager.instance.ResetImage();
        }


    }

}
