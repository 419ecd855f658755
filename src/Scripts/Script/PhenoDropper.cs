/*
 * GoNext completes step 6 and reports the phenolphthalein dropper being emptied into the conical
 * flask.
 */
using UnityEngine;
using Template;

namespace Acid_and_base_neutralization
{
    public class PhenoDropper : MonoBehaviour
    {

        public void GoNext()
        {
            StepsOrderManager.instance.SetStepCompleted(6);
            XAPISender.instance.SendLRSEvent("Empty phenolphthalein dropper in conical flask", "http://adlnet.gov/expapi/verbs/completed", string.Empty);
        }

    }

}
