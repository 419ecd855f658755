/*
 * Resets the world rotation to identity when the mouse is released.
 */
using UnityEngine;

namespace ReactionOfMetalsWithWater
{
    public class ResetRotate : MonoBehaviour
    {
        private void OnMouseUp()
        {
            transform.rotation = Quaternion.Euler(0, 0, 0);
        }
    }
}
