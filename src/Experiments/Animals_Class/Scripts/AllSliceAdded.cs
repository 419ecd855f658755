/*
 * Holds one flag, defaulting to false, that other code reads and writes through the SliceAdded
 * property.
 */
using UnityEngine;

namespace AnimalClassification
{

    public class AllSliceAdded: MonoBehaviour
    {

        bool sliceAdded = false;

        public bool SliceAdded
        {
            get
            {
                return sliceAdded;
            }
            set
            {
                sliceAdded = value;
            }
        }

    }
}
