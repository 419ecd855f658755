/*
 * On start, blocks dragging of the assigned bottle and disables the ObjectHight component on this
 * object if one is present.
 */
using Template;
using UnityEngine;

namespace ThermometerModel_JO_280
{
    public class BlockDragBottle : MonoBehaviour
    {
        public DragGameObject bottleDrag;

        ObjectHight objectHight;
        void Start()
        {
            objectHight = GetComponent<ObjectHight>();
            bottleDrag.blockDrag = true;
            if (objectHight)
                objectHight.enabled = false;

        }


    }
}
