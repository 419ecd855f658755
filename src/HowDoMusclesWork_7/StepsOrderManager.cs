/*
 * Awake registers this object as both its own and the template's static instance.
 */
using Template;
namespace HowDoMusclesWork_7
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
