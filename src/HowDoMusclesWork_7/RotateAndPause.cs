/*
 * Holds this object at a fixed rotation every frame while its DragGameObject reports dragging, and
 * leaves rotation free otherwise.
 */
using UnityEngine;
using Template;
namespace HowDoMusclesWork_7
{
    public class RotateAndPause : MonoBehaviour
    {
        [SerializeField] private Quaternion rotationValues = default;

        private DragGameObject dragGameObject;

        void Awake()
        {
            // A DragGameObject is required on the same object, because Update reads it every
            // frame.
            dragGameObject = GetComponent<DragGameObject>();
        }
        void Update()
        {
            if (dragGameObject.isDraging)
            {
                transform.rotation = rotationValues;
            }
        }
    }
}
