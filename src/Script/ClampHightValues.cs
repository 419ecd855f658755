/*
 * Serializable record of an index, minimum and maximum Y heights, a stop flag and step indexes.
 */
using UnityEngine;
namespace Template
{
    [System.Serializable]
    public class ClampHightValues
    {
        public int indexRange;
        public float yHightMin;
        public float yHightMax;
        public bool isStopWithIndex;
        public int[] stepIndex;
    }
}
