/*
 * Publishes this component through static instance fields when Unity runs Awake.
 */
using Template;
using UnityEngine;

namespace FluidsInMotionProperties67
{
    public class StepsOrderManager : StepsOrderTemplate
    {
        public static StepsOrderManager instance;
        void Awake()
        {
            instance = this;
            // Sets the base-class field too, for callers that use StepsOrderTemplate.instance.
            StepsOrderTemplate.instance = this;
        }

    }
}
