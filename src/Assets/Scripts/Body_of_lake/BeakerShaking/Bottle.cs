/*
 * Drives the water-bottle pour. EmptyWater plays sound clip 2, shows and starts the pour
 * particles, raises the beaker liquid by 75 and starts emptying the bottle blend at 0.17, then
 * reports the action through XAPISender. GoNext and GoNextStep both stop and hide the particles,
 * but only GoNext also marks step 3 complete in StepsOrderManager. A mouse press on the bottle
 * reports a pick-up.
 */
using Liquid;
using Template;
using UnityEngine;

namespace Heateing_Curve
{
    public class Bottle : MonoBehaviour
    {
        [SerializeField]
        private ParticleSystem activeObject;

        [SerializeField]
        private FillingSolotion waterLiquid;

        [SerializeField]
        private FillEmptyLiquid bottleBlend;

        public void EmptyWater()
        {
            SoundSceneManager.instance.PlayClip(2);
            // The particle object is activated before Play so that the system can emit while it is
            // visible.
            activeObject.gameObject.SetActive(true);
            activeObject.Play();
            waterLiquid.Increase(75);
            bottleBlend.StartEmpty(0.17f);
            XAPISender.instance.SendLRSEvent("Drag water in beaker", "http://adlnet.gov/expapi/verbs/completed", string.Empty);
        }

        private void OnMouseDown()
        {
            XAPISender.instance.SendLRSEvent("Water bottle picked up", "http://adlnet.gov/expapi/verbs/completed", string.Empty);
        }

        public void GoNext()
        {
            activeObject.Stop();
            activeObject.gameObject.SetActive(false);
            StepsOrderManager.instance.SetStepCompleted(3);
        }

        public void GoNextStep()
        {
            activeObject.Stop();
            activeObject.gameObject.SetActive(false);
        }
    }
}
