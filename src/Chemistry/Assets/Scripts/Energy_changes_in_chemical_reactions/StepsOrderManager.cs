/*
 * Sets itself as the static instance of this class and its base; a later instance's Awake
 * overwrites both.
 */
using UnityEngine;
using Template;

namespace Energy_changes_in_chemical_reactions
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
