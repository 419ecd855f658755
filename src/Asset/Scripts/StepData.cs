/*
 * A component that stores a single step index set in the inspector.
 */
using System;
using UnityEngine;
namespace Bacteria_310
{
    [Serializable]
    public class StepData : MonoBehaviour
    {
        public int stepIndex;
    }
}
