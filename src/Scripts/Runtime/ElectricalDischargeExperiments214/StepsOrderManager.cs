/*
 * On Awake, publishes this component as the static instance on both this class and its base class.
 */
using Template;
using UnityEngine;

namespace ElectricalDischargeExperiments214
{
    public class StepsOrderManager : StepsOrderTemplate
    {
        public static StepsOrderManager instance;
        void Awake()
        {
            instance = this;
            StepsOrderTemplate.instance = this;
        }
    }
}
