/*
 * On Awake, publishes itself through its own static instance and StepsOrderTemplate.instance, so
 * either lookup reaches this object.
 */
using UnityEngine;
using Template;

namespace ElephantsToothpaste
{
    // StepsManager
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
