/*
 * Drags the object with the mouse, keeping the grab offset mOffset, unless blockDrag is set.
 */
using UnityEngine;
using Template;
using UnityEngine.EventSystems;

namespace CellDivision
{
    public class DragGameObjectCellExp : DragGameObject
    {
        private void OnMouseDrag()
        {
            if (blockDrag)
            {
                return;
            }
            transform.position = GetMouseAsWorldPoint() + mOffset;
        }
    }
}
