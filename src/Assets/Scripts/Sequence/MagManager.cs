/*
 * Releases one fixed slot of the FixObjectV1 on this object by clearing isFixed for the given
 * entry. Start must have run first, and index must be within fixObjectData.
 */
using Template;
using UnityEngine;

namespace Identifying_Rock_Forming_minerals
{
    public class MagManager : MonoBehaviour
    {
        private FixObjectV1 fixObject;

        // Start is called before the first frame update
        void Start()
        {
            fixObject = GetComponent<FixObjectV1>();
        }


        public void UnFixeObject(int index)
        {
            fixObject.fixObjectData[index].isFixed = false;
        }
    }
}
