/*
 * Holds an editor-set weight, 10 by default, read through GetWeight.
 */
using UnityEngine;

namespace Template
{
    public class Weight : MonoBehaviour
    {

        public float GetWeight()
        {
            return weight;
        }


        [SerializeField]
        public float weight = 10f;
    }
}
