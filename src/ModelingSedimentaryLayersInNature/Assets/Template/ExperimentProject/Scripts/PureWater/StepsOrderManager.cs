/*
 * Exposes this component through two static instance fields, its own and its base class's.
 */
using Template;
using UnityEngine;

namespace PureWater
{
    public class StepsOrderManager : StepsOrderTemplate
    {
        public static StepsOrderManager instance;

        private void Awake()
        {
            // Each Awake overwrites both fields, so the last to wake wins.
            instance = this;
            StepsOrderTemplate.instance = this;
        }
    }
}
