/*
 * Salt's step manager: Awake registers it as both its own and the template's static instance.
 */
using UnityEngine;
using Template;

namespace Salt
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
