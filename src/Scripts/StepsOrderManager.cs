/*
 * Registers itself at Awake as the static instance of both this class and StepsOrderTemplate.
 */
using Template;
using UnityEngine;

namespace CellDivision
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
