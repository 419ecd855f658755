/*
 * Exposes the step-order manager through static instance fields on both this class and its base
 * template.
 */
using Template;
namespace CellularRespiration_DORDEREN_22
{
    public class StepsOrderManager : StepsOrderTemplate
    {
        public static StepsOrderManager instance;
        private void Awake()
        {
            instance = this;
            // If several instances exist, whichever wakes last overwrites both fields.
            StepsOrderTemplate.instance = this;
        }
    }
}
