/*
 * Registers this subclass as both its own static instance and Template.StepsOrderTemplate's, so
 * code using either type reaches this object.
 */
using UnityEngine;
using PopcornPressure_DORDEREN_12;

namespace PopcornPressure_DORDEREN_12
{
    #region O
    public class StepsOrderManager : Template.StepsOrderTemplate
    {
        public static StepsOrderManager instance;

        private void Awake()
        {
            instance = this;
            Template.StepsOrderTemplate.instance = this;
        }
    }
    #endregion
}
