/*
 * Awake publishes this component as the static instance for both this class and its base.
 */
using Template;


namespace Acid_and_base_neutralization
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
