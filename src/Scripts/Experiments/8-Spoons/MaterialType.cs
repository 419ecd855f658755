/*
 * Marks an object as a material source; Spoon fills from it by matching this GameObject's name.
 */
using UnityEngine;

namespace SpoonCollector
{
    public class MaterialType : MonoBehaviour
    {
        public string nameMetal;
    }
}
