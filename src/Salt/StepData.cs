/*
 * Attaches a single integer stepIndex to a GameObject.
 */
using UnityEngine;

namespace Salt
{
    [System.Serializable]
    public class StepData : MonoBehaviour
    {
        public int stepIndex;
    }
}
