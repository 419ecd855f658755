/*
 * Tags a source collider with the material type that pipettes compare against.
 */
using UnityEngine;

namespace Template
{
    public class MaterialData : MonoBehaviour
    {
        public MaterialsSolution.MaterialType materialType;
    }
}
