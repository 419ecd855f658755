/*
 * Registers the active manager as a singleton reachable through both this type and its base.
 */
using UnityEngine;

namespace Bacteria_310
{
    public class StepsOrderManager : Template.StepsOrderTemplate
    {

        public static new StepsOrderManager instance;
        private void Awake()
        {
            instance = this;
            // The inherited static field is hidden by this class's own, so it needs separate
            // assignment.
            Template.StepsOrderTemplate.instance = this;
        }
    }
}
