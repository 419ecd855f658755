/*
 * While the DragGameObject on the same object reports dragging, overwrites the transform's
 * rotation every frame with the serialized quaternion, so the held object keeps one orientation.
 */
using UnityEngine;
using Template;
namespace CellularRespiration_DORDEREN_22
{
    public class RotateAndPause : MonoBehaviour
    {
        [SerializeField] Quaternion rotationValues;
        DragGameObject dragGameObject;
        void Awake()
        {
            dragGameObject = GetComponent<DragGameObject>();
        }
        void Update()
        {
            if(dragGameObject.isDraging)
            {
                transform.rotation = rotationValues;
            }
        }
    }
}
