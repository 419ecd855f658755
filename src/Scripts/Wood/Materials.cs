/*
 * Exposes the most recently awakened instance as a static reference and defines the MaterialType
 * enum; it holds no other state.
 */
using Template;
using UnityEngine;

namespace Wood
{
    /// <summary>
    ///  خامات التجربة
    /// </summary>
    public class Materials : MonoBehaviour
    {
        public static Materials instance;

        public enum MaterialType
        {
            Water,
            Glucose,
            Fructose,
            Sucrose,
            Benedict,
            HCL,
            NaOH,
            IKI,
            Starch
        }

        private void Awake()
        {
            instance = this;
        }
    }
}
