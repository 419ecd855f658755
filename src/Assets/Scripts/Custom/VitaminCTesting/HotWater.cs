/*
 * Empty marker component; PipeInfo detects hot water by its presence on a collider.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Template
{
    public class HotWater : MonoBehaviour
    {
    }
}
