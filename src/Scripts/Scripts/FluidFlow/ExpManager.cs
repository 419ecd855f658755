/*
 * Gives other scripts a shared access point for starting the water effect. The instance is set in
 * Awake, so it can be used from Start and later.
 */
using Template;
using UnityEngine;

namespace FluidFlow
{
    public class ExpManager : MonoBehaviour
    {
        public static ExpManager instance;
        [SerializeField]
        private WaterEffect waterEffect;

        // Start is called before the first frame update
        void Awake()
        {
            instance = this;
        }

        public void TurnOnWater()
        {
            // Sink calls this after its rotation tween completes.
            waterEffect.StartEffect();
        }
    }
}
