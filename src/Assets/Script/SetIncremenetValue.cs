/*
 * Passes entries of values to increment.IncrementPosition, either by an explicit index or by
 * stepping through the array.
 */
using UnityEngine;

namespace Template
{
    public class SetIncremenetValue : MonoBehaviour
    {
        public Vector3[] values;
        public IncrementTransform increment;
        public int currentIndex=0;
        public void SetIncrement()
        {
            increment.IncrementPosition(values[currentIndex]);
            // Once currentIndex reaches values.Length, the next call throws an index error.
            currentIndex++;
        }
        public void SetIncrement(int index)
        {
            increment.IncrementPosition(values[index]);
    }
}
}
