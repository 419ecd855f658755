/*
 * Pickup source for Spoon: a pickup limit, plus the prefab, scale and position used for the
 * carried material.
 */
using UnityEngine;

namespace ReactionOfMetalsWithDiluteHydrochloricAcid
{
    public class Plate : MonoBehaviour
    {
        public int maxNumberOfPickUps = 1;
        public int currentNumberOfPickUps;
        public GameObject prefab;
        public float prefabScale;
        public Vector3 position;

    }
}
