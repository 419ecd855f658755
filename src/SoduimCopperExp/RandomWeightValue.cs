/*
 * Lets the spoon's reported weight be set from outside.
 */
using UnityEngine;

namespace SoduimCopperExp
{
    public class RandomWeightValue : MonoBehaviour
    {
        public CalculateWeight.ObjectsWeight weight;

        [ContextMenu("Test")]
        public void OnEmptySpoon(float value)
        {
            // The value is copied into itemWeight unchanged.
            weight.itemWeight = value;
        }
    }
}
