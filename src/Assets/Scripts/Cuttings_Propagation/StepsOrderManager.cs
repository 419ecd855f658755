/*
 * On Awake, exposes this component through both its own and the template's static instance.
 */
using Template;

namespace PropagationByCuttings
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
