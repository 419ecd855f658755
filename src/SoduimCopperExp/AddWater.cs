/*
 * Handles water poured onto a beaker: a matching beaker is filled by inCrement and the source
 * water is lowered by a beaker-specific amount. Every trigger entry also sends a completed event
 * through XAPISender.
 */
using UnityEngine;
using Template;

namespace SoduimCopperExp
{
    public class AddWater : MonoBehaviour
    {
        [SerializeField]
        private FillingSolotion water;
        [SerializeField]
        private ParticleSystem waterEffect;
        public float inCrement;
        public float deCrementFirst;
        public float deCrementSecound;

        private void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.name == "Beaker1")
            {
                var beaker = other.GetComponent<Beaker>();
                if (beaker)
                {
                    beaker.Fill(inCrement);
                }
                // For Beaker1 the source water drops by deCrementFirst even when no Beaker
                // component is found.
                water.Decrease(deCrementFirst);
            }

            if (other.gameObject.name == "Beaker2")
            {
                var beaker = other.GetComponent<Beaker>();

                if (beaker)
                {
                    beaker.Fill(inCrement);
                    // For Beaker2 both the fill and the decrease need the Beaker component.
                    water.Decrease(deCrementSecound);
                }
            }


            // Sent on every trigger entry, including objects with other names.
            XAPISender.instance.SendLRSEvent("Drag water into beaker", "http://adlnet.gov/expapi/verbs/completed", "");
        }
    }
}
