/*
 * Publishes this component through static fields on both this class and its base template.
 */
using UnityEngine;
using Template;


namespace chemical_reaction_29_Plis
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
