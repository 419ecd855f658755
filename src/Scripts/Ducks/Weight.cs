/*
 * Exposes a serialized weight, 10 by default, through GetWeight.
 */
using UnityEngine;

namespace Wood
{
    public class Weight : MonoBehaviour
    {
        [SerializeField] private float weight = 10f;
        public float GetWeight()
        {
            return weight;
        }
    }
}
