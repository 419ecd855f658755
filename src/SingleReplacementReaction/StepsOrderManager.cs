/*
 * Scene step-order manager that only registers itself as the shared template instance.
 */
using Template;
using UnityEngine;

namespace SingleReplacementReaction
{
    public class StepsOrderManager : StepsOrderTemplate
    {
        private void Awake()
        {
            // Set in Awake so that calls through StepsOrderTemplate.instance from other components
            // reach this object.
            StepsOrderTemplate.instance = this;
        }
    }
}
