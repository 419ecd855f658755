/*
 * Serializable record pairing two rock objects with the instruction step index they belong to.
 */
using UnityEngine;

namespace HowDoesTheShapeOfRocksChange355
{
    [System.Serializable]
    public class RuleRock
    {
        public GameObject rockInPetri;
        public GameObject rockInCop;
        public int stepIndex;
    }
}
