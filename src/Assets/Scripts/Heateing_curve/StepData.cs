/*
 * Component that carries a step index set in the inspector.
 */
using UnityEngine;

namespace Heateing_Curve
{
    [System.Serializable]
    public class StepData : MonoBehaviour
    {
        public int stepIndex;
    }
}
