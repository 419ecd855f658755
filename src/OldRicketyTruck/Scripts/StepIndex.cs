/*
 * Holds a step number for other code to read.
 */
using UnityEngine;

namespace OldRicketyTruck
{
    public class StepIndex : MonoBehaviour
    {
        public int stepIndex;
    }
}
