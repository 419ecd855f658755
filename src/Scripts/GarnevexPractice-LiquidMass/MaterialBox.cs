/*
 * Holds an inspector-set material type for the object it sits on.
 */
using UnityEngine;

namespace LiquidDensity
{
    public class MaterialBox : MonoBehaviour
    {
        public MaterialType materialType;
    }
}
