/*
 * Caches the LiquidContainer on this same object in Awake.
 */
using UnityEngine;

namespace FluidFlow
{
    public class IncrmentWater : MonoBehaviour
    {
        private Liquid.LiquidContainer liquidContainer;

        private void Awake()
        {
            liquidContainer = GetComponent<Liquid.LiquidContainer>();
  
        }

    }
}
