/*
 * Each frame sets the world rotation to rotationValues while shouldRotate is on, and back to the
 * rotation captured in Awake while it is off.
 */
using UnityEngine;

namespace Heateing_Curve
{
    public class Rotate : MonoBehaviour
    {
        [SerializeField]
        private Quaternion rotationValues;

        public bool shouldRotate;
        private Quaternion initRotation;

        /// <summary>
        /// The ContextMenu attribute also lets Awake be run from the inspector, which recaptures
        /// the current rotation as the rest rotation.
        /// </summary>
        [ContextMenu("Set Rotate")]
        private void Awake()
        {
            initRotation = transform.rotation;
        }

        void Update()
        {
            if (shouldRotate)
            {
                transform.rotation = rotationValues;
            }
            else
            {
                transform.rotation = initRotation;
            }
        }
    }
}
