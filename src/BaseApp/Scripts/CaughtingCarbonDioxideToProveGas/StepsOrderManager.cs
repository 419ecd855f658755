/*
 * Registers this component as the single step-order manager, both in its own static field and in
 * StepsOrderTemplate's.
 */
using UnityEngine;
using Template;

namespace ProveOxygenGas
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
