/*
 * Pours the filled graduate into the beaker. Once CompleteFillGraduate reports the graduate full,
 * the named object entering this trigger empties the graduate, fills the beaker and completes the
 * configured step.
 */
using Template;
using UnityEngine;
using UnityEngine.Events;

namespace CompareStrengthsAcids
{
    #region B
    public class BeakerStep : MonoBehaviour
    {
        public string graduateName;
        public FillingSolotion graduateEmpty;
        public CompleteFillGraduate graduate;
        public FillingSolotion beakerFill;
        public int stepIndex;

        private void OnTriggerEnter(Collider other)
        {
            // The flag is cleared after each pour, so a second entry does nothing until
            // CompleteFill sets it again.
            if (graduate.isGraduateFill)
            {
                if (other.gameObject.name == graduateName)
                {
                    graduateEmpty.Decrease(0);
                    beakerFill.Increase(75);
                    GoNextStep();
                }
            }
        }

        void GoNextStep()
        {
            StepsOrderManager.instance.SetStepCompleted(stepIndex);
            graduate.isGraduateFill = false;
        }
    }
    #endregion
}
