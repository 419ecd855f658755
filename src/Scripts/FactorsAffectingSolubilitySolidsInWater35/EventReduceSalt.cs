/*
 * Shrinks this object uniformly each time the spoon fills, so the salt pile visibly decreases.
 */
using SpoonCollector;
using UnityEngine;

namespace FactorsAffectingSolubilitySolidsInWater35
{
    public class EventReduceSalt : MonoBehaviour
    {
        public Spoon spoon;

        public float decreaseValue;
        private void Start()
        {
            spoon.onFill.AddListener(Reduce);
        }

        void Reduce()
        {
            // Subtracts decreaseValue on every axis with no lower limit; a scale of 1 with 0.1
            // becomes 0.9 after one fill.
            transform.localScale = new Vector3(transform.localScale.x - decreaseValue, transform.localScale.y - decreaseValue, transform.localScale.z - decreaseValue);
        }
    }
}
