/*
 * Every frame sets the world rotation to rotationValues while shouldRotate is true, and otherwise
 * back to the rotation captured in Awake, switching instantly with no interpolation.
 */
using UnityEngine;

namespace Acid_and_base_neutralization
{
    public class RotateBottle : MonoBehaviour
    {
        [SerializeField] Quaternion rotationValues;
        public bool shouldRotate;
        Quaternion initRotation;

        void Awake()
        {
            initRotation = transform.rotation;
        }

        void Update()
        {
            if (shouldRotate)
                transform.rotation = rotationValues;
            else
                transform.rotation = initRotation;
        }

    }
}
