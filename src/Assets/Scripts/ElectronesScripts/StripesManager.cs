/*
 * Tracks, for each metal, whether all of its DropAndFix slots hold a strip. DropAndFix calls the
 * matching method after each placement. When every fixZnStrips slot is filled, the current step is
 * completed. When every fixCopperStrips or fixMgStrips slot is filled, the matching cuBurettes or
 * mgBurettes colliders are enabled.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Electrones
{
    public class StripesManager : MonoBehaviour
    {
        public static StripesManager instance;
        public DropAndFix[] fixZnStrips;
        public DropAndFix[] fixCopperStrips;
        public DropAndFix[] fixMgStrips;
        public Collider[] cuBurettes;
        public Collider[] mgBurettes;
        
        void Awake()
        {
            instance = this;
        }

        public void AllHaveStripes()
        {
            int counter = 0;
            for (int i = 0; i < fixZnStrips.Length; i++)
            {
                if (fixZnStrips[i].isAdded)
                {
                    counter += 1;
                }
                // Checked inside the loop, so it passes only on the last iteration once every slot
                // has counted. An empty array does nothing.
                if (counter == fixZnStrips.Length)
                {
                    StepsOrderManager.instance.SetStepCompleted();
                }
            }
        }

        public void AllHaveCopperStripes()
        {
            int counter = 0;
            for (int i = 0; i < fixCopperStrips.Length; i++)
            {
                if (fixCopperStrips[i].isAdded)
                {
                    counter += 1;
                }
                if (counter == fixCopperStrips.Length)
                {
                    // Reached only when all copper slots report isAdded. Each later call
                    // re-enables the same colliders.
                    foreach(Collider collider in cuBurettes)
                    {
                        collider.enabled = true;
                    }
                }
            }
        }
        public void AllHaveMgStripes()
        {
            int counter = 0;
            for (int i = 0; i < fixMgStrips.Length; i++)
            {
                if (fixMgStrips[i].isAdded)
                {
                    counter += 1;
                }
                if (counter == fixMgStrips.Length)
                {
                    foreach(Collider collider in mgBurettes)
                    {
                        collider.enabled = true;
                    }
                }
            }
        }
    }
}
