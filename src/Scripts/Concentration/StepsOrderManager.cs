/*
 * Exposes this steps-order component through static instances once Unity calls Awake.
 */
using UnityEngine;
using Template;

namespace Concentration
{
    public class StepsOrderManager : StepsOrderTemplate
    {
        public static StepsOrderManager instance;

        private void Awake()
        {
            instance = this;
            // A later Awake overwrites both references.
            StepsOrderTemplate.instance = this;
        }
    }
}
