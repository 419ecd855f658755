/*
 * Awake stores this component in two static fields, so code typed to either class reaches it.
 */
using UnityEngine;
using Template;

namespace Difference_between_hexane_and_hexene_21_plis
{
    public class StepsOrderManager : StepsOrderTemplate
    {
        public static StepsOrderManager instance;
        private void Awake()
        {
            instance = this;
            StepsOrderTemplate.instance = this;
        }
    }
}
