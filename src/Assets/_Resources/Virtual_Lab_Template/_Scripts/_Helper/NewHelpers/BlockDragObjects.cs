/*
 * Blocks dragging of this object from Start and disables its optional ObjectHight, until
 * UnBlockDarg re-enables both; BlockDarg blocks again.
 */
using UnityEngine;

namespace Template
{
    public class BlockDragObjects : MonoBehaviour
    {
        DragGameObject dragObject;
        ObjectHight objectHight;
        int stepIndex;

        // Start is called before the first frame update
        void Start()
        {
            // DragGameObject is required on this object; ObjectHight may be absent.
            dragObject = GetComponent<DragGameObject>();
            objectHight = GetComponent<ObjectHight>();
            BlockDarg();
        }
        public void BlockDarg()
        {
            dragObject.blockDrag = true;
            if (objectHight)
            {
                objectHight.enabled = false;
            }
        }
        public void UnBlockDarg()
        {
            dragObject.blockDrag = false;
             if (objectHight)
            {
                objectHight.enabled = true;
            }
        }

    }
}
