/*
 * Sets this subclass as both its own and StepsOrderTemplate's static instance.
 */
using Template;
namespace EnzymeReaction_DORDEREN_21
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
