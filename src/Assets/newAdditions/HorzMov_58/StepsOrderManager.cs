/*
 * Registers this component as the shared step-order instance, under both its own type and the
 * template base.
 */
using Template;
using UnityEngine;

namespace HorzMov_58
{
    public class StepsOrderManager: StepsOrderTemplate
    {


        public static StepsOrderManager instance;

        void Awake()
        {
            instance = this;
            StepsOrderTemplate.instance = this;
            
        }

       
    }
}
