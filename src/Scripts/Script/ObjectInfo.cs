/*
 * Tags an object with its ExperimentManager.MaterialType for other scripts to read.
 */
using UnityEngine;

namespace Acid_and_base_neutralization
{
    public class ObjectInfo : MonoBehaviour
    {
        public ExperimentManager.MaterialType materialType;

    }

}
