/*
 * Publishes this component as a static singleton during Awake.
 */
using UnityEngine;

namespace OldRicketyTruck
{
    public class StepsOrderManager : Template.StepsOrderTemplate
    {
        public static StepsOrderManager instance;

        private void Awake()
        {
            instance = this;
            // Both fields hold whichever instance ran Awake last.
            Template.StepsOrderTemplate.instance = this;
        }
    }
}
