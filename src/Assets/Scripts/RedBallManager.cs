using UnityEngine;
using Template;

namespace balancedAndUnbalancedForces
{
    public class RedBallManager : MonoBehaviour
    {
        // to check the rop filling or not 
        public FillingSolotion ropFilling;
        // to check if the red ball is fixed or not
        private FixObjectV1 fixv1;


        void Start()
        {
            fixv1 = GetComponent<FixObjectV1>();
        }

        /// <summary>
        /// When manipulate the red ball increase the rop filling
        /// </summary>
        void OnMouseDown()
        {
            // Fills only while the rope fill is at or below 100.
            if (ropFilling.currentFill <= 100f)
            {
                ropFilling.Increase(100f);
            }

        }
        /// <summary>
        /// When finish manipulate the red ball decline the rop filling
        /// </summary>
        void OnMouseUp()
        {
            // Drains only if the ball was let go unfixed; a fixed ball keeps the rope filled.
            if (!fixv1.fixObjectData[0].isFixed)
            {
                ropFilling.Decrease(1.5f);
            }

        }
    }
}
