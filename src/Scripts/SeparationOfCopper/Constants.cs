/*
 * Exposes two compile-time string constants for other scripts to reference by name.
 */
using UnityEngine;

namespace SeparationOfCopper{
    public class Constants : MonoBehaviour
    {
        public const string AlertTimer = "AlertTimer";
        public const string AlertGazButtonMesssage = "AlertGazButtonMesssage";
    }
}
