/*
 * On Awake, stores itself in both static fields, so template code and scene code both reach this
 * object.
 */
using Template;
using UnityEngine;
namespace DetermineHeatOfEthanol_pal_05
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
