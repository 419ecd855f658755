/*
 * Sets both static instance fields to this component when Unity wakes it.
 */
using UnityEngine;
using Template;

namespace SeparationOfCopper
{
    public class StepsOrderManager : StepsOrderTemplate {
        public static StepsOrderManager instance;
        
        private void Awake()
        {
            instance = this;
            // Code typed against StepsOrderTemplate reaches this object here.
            StepsOrderTemplate.instance = this;
        }
    }
}
