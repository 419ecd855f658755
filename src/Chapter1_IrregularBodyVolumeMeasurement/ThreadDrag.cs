/*
 * Swaps which of several object variants is shown and reshapes the box collider while an item is
 * dragged. Drag start shows the held variant with the hold-sized box. Drag end reads the fix
 * states in FixObjectV1 to pick the on-table or in-cylinder variant and its box. Awake must run
 * before any drag, because it captures the collider's starting box, which state 2 restores.
 */
using Template;
using UnityEngine;

namespace IrregularBodyVolumeMeasurement542
{
    public class ThreadDrag : MonoBehaviour
    {
        /// <summary>
        /// Indexes into fixObjectV1.fixObjectData; indexFixCylinder must be in range, while
        /// indexFixTable is bounds-checked in EndDrag.
        /// </summary>
        public int indexFixCylinder, indexFixTable;
        /// <summary>
        /// Indexes into objects; each must be below objects.Length or ActiveObject throws.
        /// </summary>
        public int indexObjectOnTable, indexObjectInCylinder, indexObjectInHold;
        public Vector3 centerInHold, sizeInHold;
        public Vector3 centerInCylinder, sizeInCylinder;
        public GameObject[] objects;
        DragGameObject dragGameObject;
        FixObjectV1 fixObjectV1;
        BoxCollider boxCollider;
        /// <summary>
        /// The collider box as authored, restored by ChangeCollider(2).
        /// </summary>
        Vector3 initCenter, initSize;
        void Awake()
        {
            dragGameObject = GetComponent<DragGameObject>();
            fixObjectV1 = GetComponent<FixObjectV1>();
            boxCollider = GetComponent<BoxCollider>();
            initCenter = boxCollider.center;
            initSize = boxCollider.size;

        }
        void Start()
        {
            dragGameObject.onStartDrag.AddListener(StartDrag);
            dragGameObject.onEndDrag.AddListener(EndDrag);
        }

        void StartDrag()
        {
            ChangeCollider(0);
            ActiveObject(indexObjectInHold);
        }
        void EndDrag()
        {
            // When the item is not fixed at the cylinder, it falls back to the table variant and
            // the original box.
            if (!fixObjectV1.fixObjectData[indexFixCylinder].isFixed)
            {
                ChangeCollider(2);
                ActiveObject(indexObjectOnTable);
                return;
            }
            // When the cylinder is fixed and a table slot exists but is not fixed, the in-cylinder
            // variant is shown; when both are fixed nothing changes, so the held variant and box
            // remain.
            if (fixObjectV1.fixObjectData.Length > indexFixTable)
            {
                if (!fixObjectV1.fixObjectData[indexFixTable].isFixed)
                {
                    ChangeCollider(1);
                    ActiveObject(indexObjectInCylinder);
                    return;

                }
            }
            else
            {
                // When the data has no table slot, this is handled like the table case.
                ChangeCollider(2);
                ActiveObject(indexObjectOnTable);
            }
        }
        public void ActiveObject(int indexObject)
        {
            // Deactivating every entry first leaves only the chosen one visible.
            foreach (GameObject obj in objects)
                obj.SetActive(false);
            objects[indexObject].SetActive(true);
        }
        /// <summary>
        /// 0 is the hold box, 1 the cylinder box and 2 the box captured in Awake; any other value
        /// leaves the collider unchanged.
        /// </summary>
        void ChangeCollider(int status)
        {
            switch (status)
            {
                case 0:
                    boxCollider.center = centerInHold;
                    boxCollider.size = sizeInHold;
                    break;
                case 1:
                    boxCollider.center = centerInCylinder;
                    boxCollider.size = sizeInCylinder;
                    break;
                case 2:
                    boxCollider.center = initCenter;
                    boxCollider.size = initSize;
                    break;
                default:
                    break;
            }
        }
    }
}
