/*
 * On Awake, registers this object as the step order manager in both this namespace's static field
 * and the template's.
 */
using Template;
namespace HowDoesWaterTransportPlants_DORDEREN_23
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
