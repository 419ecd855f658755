/*
 * FunnelEvent marks the funnel as added once, completing step 3 and reporting it; later calls do
 * nothing, and BuretteObject reads funnelAdded.
 */
using UnityEngine;
using Template;

namespace Acid_and_base_neutralization
{
    public class Funnels : MonoBehaviour
    {
        public bool funnelAdded;

        public void FunnelEvent()
        {
            if (!funnelAdded)
            {
                funnelAdded = true;
                StepsOrderManager.instance.SetStepCompleted(3);
                XAPISender.instance.SendLRSEvent("Funnel added to burette", "http://adlnet.gov/expapi/verbs/completed", string.Empty);
            }
        }

    }

}
