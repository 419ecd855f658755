/*
 * Component that gives each object a weight value through GetWeight, ten by default.
 */
using UnityEngine;
namespace CalculateWeight
{
    public class Weight : MonoBehaviour
    {
        public float weight = 10f;
        public float GetWeight()
        {
            return weight;
        }

    }
}
