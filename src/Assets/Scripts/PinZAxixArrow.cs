using Template;
using UnityEngine;

namespace balancedAndUnbalancedForces
{
    public class PinZAxixArrow : MonoBehaviour
    {

        // to frease the z axix , so it couldn't go outside the experment
        public float zAxixLocal;
        // drag game object instance 
        private DragGameObject dragGameObject;


        private void Awake()
        {
            dragGameObject = GetComponent<DragGameObject>();
        }

        // once the mouse drag, the arrow cannot go outside the board 
        void Update()
        {
            // Each frame of a drag, local z is forced back to zAxixLocal; x and y follow the
            // mouse.
            if (dragGameObject.isDraging)
            {
                transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, zAxixLocal);
            }
        }
    }
}
