/*
 * Exposes this component statically under both its own type and the base template type.
 */
using UnityEngine;
using Template;

namespace ActivityChain_PAL_03
{
    public class StepsOrderManager : StepsOrderTemplate
    {
        public static StepsOrderManager instance;
        private void Awake()
        {
            instance = this;
            StepsOrderTemplate.instance = this;
        }
    }
}
