/*
 * On Awake, stores itself in both its own static instance and the shared template instance.
 */
using Template;
using UnityEngine;

namespace Electrones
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
