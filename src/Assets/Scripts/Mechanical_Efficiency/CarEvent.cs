/*
 * Snaps this object's rotation to the Euler angles in targetRotation whenever ChangeRotation is
 * called.
 */
using UnityEngine;

namespace Mechanical_Efficiency
{
    public class CarEvent : MonoBehaviour
    {
        public Vector3 targetRotation;
        public void ChangeRotation()
        {
            transform.rotation = Quaternion.Euler(targetRotation);
        }
    }
}
