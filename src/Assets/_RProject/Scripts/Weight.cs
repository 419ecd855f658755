/*
 * Mass of an object as read by the scale; defaults to 10 and can be set in the Inspector.
 */
using UnityEngine;

namespace How_do_I_determine_the_density_of_some_objects
{
    public class Weight : MonoBehaviour
    {
        [SerializeField] private float weight = 10f;
        public float GetWeight() => weight;
    }
}
