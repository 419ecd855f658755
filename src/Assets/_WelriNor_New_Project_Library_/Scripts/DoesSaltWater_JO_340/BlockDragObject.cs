/*
 * Blocks dragging on the assigned DragGameObject once, when this component starts.
 */
using UnityEngine;

using Template;

namespace DoesSaltWater_JO_340
{
    public class BlockDragObject : MonoBehaviour
    {
        public DragGameObject objectDrag;

        private void Start()
        {
            objectDrag.blockDrag = true;
        }
    }
}
