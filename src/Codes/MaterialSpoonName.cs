/*
 * Marks a scene object with a material name string set in the inspector.
 */
using UnityEngine;

namespace Template
{
    public class MaterialSpoonName : MonoBehaviour
    {
        public string materialName;
    }
}
