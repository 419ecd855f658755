/*
 * Locks every tool in blockedTools against dragging while the sibling RotateToEmpty is filling,
 * and unlocks them when its endFill event fires.
 */
using UnityEngine;
using Template;
using UnityEngine.Events;

namespace AcidicSubstances
{
    public class BlockWhenUse : MonoBehaviour
    {
        public DragGameObject[] blockedTools;

        private RotateToEmpty rotateTo;
        /// <summary>
        /// Awake needs a RotateToEmpty on the same GameObject, because the listeners are added to
        /// its startFill and endFill events.
        /// </summary>
        void Awake()
        {
            rotateTo = GetComponent<RotateToEmpty>();
            rotateTo.startFill.AddListener( () => StartBlocked());
            rotateTo.endFill.AddListener(() => RemoveBlocked());
        }

        public void StartBlocked()
        {
            foreach (DragGameObject dragGameObject in blockedTools)
	        {
                dragGameObject.blockDrag = true;
	        }
        }

        public void RemoveBlocked()
        {
            foreach (DragGameObject dragGameObject in blockedTools)
	        {
                dragGameObject.blockDrag = false;
	        }
        }
    }

}
