/*
 * Tags a GameObject with a material type string set in the Inspector.
 */
using UnityEngine;

namespace Template
{
    public class MaterialInfo : MonoBehaviour
    {
        public string materialType;
    }
}
