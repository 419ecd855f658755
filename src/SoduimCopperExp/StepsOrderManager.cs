/*
 * Makes this experiment's step manager reachable through both its own and the template's static
 * instance.
 */
using Template;
using UnityEngine;

namespace SoduimCopperExp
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
