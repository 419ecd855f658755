/*
 * Publishes this scene's step-order manager through static instance fields once Unity wakes the
 * object.
 */
using Template;
using UnityEngine;

namespace ThecharacterizationOfCarbohydrates
{
    public class StepsOrderManager : StepsOrderTemplate
    {


        public static StepsOrderManager instance;
        private void Awake()
        {
            instance = this;
            // Setting the base field too lets code typed against StepsOrderTemplate reach this
            // subclass.
            StepsOrderTemplate.instance = this;
        }

    }
}
