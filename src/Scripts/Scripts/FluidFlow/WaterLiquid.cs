/*
 * Inspector data for one water stage: its blend object, the IncrmentBlend that drives it, and the
 * pause before the next blend, 1 s by default.
 */
using UnityEngine;

namespace FluidFlow
{
    [System.Serializable]
    public class WaterLiquid
    {
        public GameObject blend;
        public IncrmentBlend fillEmpty;
        public float timeToWaitBetweenEachBlend = 1;
       
    }
}
