/*
 * Holds a single weight value, set in the Inspector, on a material object.
 */
using UnityEngine;

namespace SpoonCollector
{
    public class WeightForMaterial : MonoBehaviour
    {
        public float weight;
    }
}
