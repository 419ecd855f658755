/*
 * Registers this component in Awake as both its own and the base template's static instance.
 */
using UnityEngine;
using Template;

namespace StateOfMatter_DORDEREN_20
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
