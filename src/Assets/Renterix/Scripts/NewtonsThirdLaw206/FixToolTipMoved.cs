/*
 * Reparents this object under parent, then sets its world position to newPos, so newPos is not
 * relative to parent.
 */
using UnityEngine;

namespace NewtonsThirdLaw206
{
    public class FixToolTipMoved : MonoBehaviour
    {
        public Transform parent;
        public Vector3 newPos;

        public void MoveTrensform()
        {
            transform.parent = parent;
            transform.position = newPos;
        }
    }
}
