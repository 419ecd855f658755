/*
 * Pulls an object back toward the position and rotation it had at Awake whenever its
 * DragGameObjectCellExp is neither being dragged nor blocked.
 */
using Template;
using UnityEngine;

namespace CellDivision
{
    public class RePostionObject : MonoBehaviour
    {
        [HideInInspector] public DragGameObjectCellExp dragObject;
        Vector3 initPostion;
        Quaternion initRotation;
        private void Awake()
        {
            initPostion = transform.position;
            initRotation = transform.rotation;
            dragObject = GetComponent<DragGameObjectCellExp>();
        }
        void Update()
        {
            if (!dragObject.isDraging && !dragObject.blockDrag)
            {
                // Lerping 10% of the remaining gap each frame gives an eased return that runs
                // faster at higher frame rates. After 10 frames about 35% of the gap remains.
                transform.position = Vector3.Lerp(transform.position, initPostion, 0.1f);
                transform.rotation = Quaternion.Lerp(transform.rotation, initRotation, 0.1f);
            }
        }
    }
}
