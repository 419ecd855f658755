/*
 * Holds a static instance field, a camera reference and the MaterialType enum used by ObjectInfo.
 */
using UnityEngine;

namespace Acid_and_base_neutralization
{
    public class ExperimentManager : MonoBehaviour
    {
        public static ExperimentManager instance;
        public Camera mainCamera;
        public enum MaterialType
        {
            Phenolphthalein, 
            HCL, NaOH

        }

    }

}
