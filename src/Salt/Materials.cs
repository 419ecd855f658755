/*
 * Declares a MaterialType enum and exposes the most recently awakened instance through a static
 * field.
 */
using UnityEngine;

namespace Salt
{
    public class Materials : MonoBehaviour
    {
        public enum MaterialType
        {
            NAHOCO, DistilledWater, HCl, Fenul
        }
        public static Materials instance;
        void Awake()
        {
            instance = this;
        }
    }
}
