/*
 * On Awake, stores this component as the static instance of both this class and its template base.
 */
using Template;
using UnityEngine;

namespace Hooks_Law_207_JO
{
    public class StepsOrderManager : StepsOrderTemplate
    {
        public static StepsOrderManager instance;
        void Awake()
        {
            instance = this;
            StepsOrderTemplate.instance = this;
        }
    }
}
