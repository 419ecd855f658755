/*
 * Awake publishes this scene's manager through both its own static instance and
 * StepsOrderTemplate's shared one.
 */
using Template;
using UnityEngine;
namespace Water_Solvent_20_Plis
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
