/*
 * While the mouse drags this object, restores its start rotation, flags its DragGameObject as
 * dragging and steps it along z. Releasing the mouse clears the flag.
 */
using UnityEngine;

namespace Refraction
{
    public class RulersDrag : MonoBehaviour
    {
        public float zClamp, incrmentValue=0.3f;
        Vector3 screenPoint;
        Vector3 offset;
        Template.DragGameObject dragGameObject;
        Quaternion startRot;

        float value;

        void Start()
        {
            dragGameObject = GetComponent<Template.DragGameObject>();
            startRot = transform.rotation;
        }
        void OnMouseDrag()
        {
            transform.rotation = startRot;
            dragGameObject.isDraging = true;
            value = transform.position.z - incrmentValue;
            // Lerp clamps t=5 to 1, so each drag frame lowers z by exactly incrmentValue (0.3 by
            // default), whatever the mouse does.
            transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, transform.position.y, value), 5);
        }
        void OnMouseUp()
        {
            dragGameObject.isDraging = false;
            value = 0;
        }

    }
}
