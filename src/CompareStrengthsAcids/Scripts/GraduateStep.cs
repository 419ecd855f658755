/*
 * Fills the graduate when the named object enters this trigger, but only while
 * CompleteFillGraduate has not marked it full. Each such entry plays the water effect and passes
 * 60 to Increase again.
 */
using Template;
using UnityEngine;

namespace CompareStrengthsAcids
{
    #region G
    public class GraduateStep : MonoBehaviour
    {
        public string objectName;
        public FillingSolotion graduateFill;
        public ParticleSystem waterEffect;
        public CompleteFillGraduate completeFill;
        public bool isGraduateFill;
        private void OnTriggerEnter(Collider other)
        {
            if (!completeFill.isGraduateFill)
            {
                if (other.gameObject.name == objectName)
                {
                    waterEffect.Play();
                    graduateFill.Increase(60);
                    graduateFill.fullAmmountFill = 60;
                }
            }
        }
    }
    #endregion
}
