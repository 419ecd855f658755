/*
 * Registers itself in Awake as both its own singleton and StepsOrderTemplate's.
 */
using UnityEngine;
using Template;
namespace Heateing_Curve
{
    public class StepsOrderManager : StepsOrderTemplate
    {

        public static StepsOrderManager instance;

        void Awake(){
            instance = this;
            StepsOrderTemplate.instance = this;
        }
    }
}
