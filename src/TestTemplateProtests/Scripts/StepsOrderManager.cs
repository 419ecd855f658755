/*
 * Publishes this manager statically on both its own class and the Template base.
 */
using Template;
using UnityEngine.Events;

namespace CharacteristicsOfBacteria
{
    public class StepsOrderManager : StepsOrderTemplate
    {

        public static StepsOrderManager instance;
        private void Awake()
        {
            instance = this;
            // Code that only knows the base type then reaches this subclass instance.
            StepsOrderTemplate.instance = this;
        }
    }
}
