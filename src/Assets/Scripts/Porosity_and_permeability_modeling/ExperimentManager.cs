/*
 * Completes a step once a whole set is done. AllFunnelsFixed counts funnels whose first fix entry
 * is fixed and completes step 3. AllCottonsFixed counts CottonEvent.isDone flags, completes step 5
 * and re-enables switching. CottonEvent calls AllCottonsFixed after each cotton, so the step
 * completes on the call where the count reaches the array length; an empty array matches at once.
 */
using Template;
using UnityEngine;

namespace Porosity_and_permeability_modeling
{
    public class ExperimentManager : MonoBehaviour
    {
        public FixObjectV1[] funnelsFix;

        public CottonEvent[] cottonsFix;

        public void AllFunnelsFixed()
        {
            int giveMe = 0;
            for (int i = 0; i < funnelsFix.Length; i++)
            {
                // Only index 0 of each funnel's fixObjectData is checked.
                if (funnelsFix[i].fixObjectData[0].isFixed)
                {
                    giveMe++;
                  
                }

            }

            if (giveMe == funnelsFix.Length)
            {
                StepsOrderTemplate.instance.SetStepCompleted(3);
            }
        }

        public void AllCottonsFixed()
        {
            int giveMe = 0;
            for (int i = 0; i < cottonsFix.Length; i++)
            {
                if (cottonsFix[i].isDone)
                {
                    giveMe++;
                }

            }

            if (giveMe == cottonsFix.Length)
            {
                StepsOrderTemplate.instance.SetStepCompleted(5);

                if (EventsManager.instance)
                {
                    EventsManager.instance.EnableSwitchStepsOrder();
                }
            }
        }
    }
}
