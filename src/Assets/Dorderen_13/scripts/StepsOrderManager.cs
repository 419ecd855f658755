/*
 * Awake stores this component in both its own static field and the base template's static field.
 */
using UnityEngine;

using Template;

namespace FreezingPointDrop_DORDEREN_13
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
