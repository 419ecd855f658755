/*
 * On Awake, publishes this component through two static instance fields: its own and the
 * template's.
 */
using Template;
using UnityEngine;
using UnityEngine.Events;

namespace OxidationReductionReaction_DORDEREN_17
{
    public class StepsOrderManager : StepsOrderTemplate
    {
        public static StepsOrderManager instance;
        private void Awake()
        {
            instance = this;
            // Code that reads the template's static field gets this object; if several instances
            // awake, the last one wins.
            StepsOrderTemplate.instance = this;
        }
    }
}
