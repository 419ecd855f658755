/*
 * Holds one serialized EventStepType value and no behaviour.
 */
using UnityEngine;

namespace Refraction
{
    public class SkipStep : MonoBehaviour
    {
        [SerializeField] EventStepType eventStepType;
    }
}
