/*
 * Holds one inspector-set step index on a GameObject for other components to read.
 */
using UnityEngine;

namespace Symbiosis
{
    [System.Serializable]
    public class StepData : MonoBehaviour
    {
        public int stepIndex;
    }
}
