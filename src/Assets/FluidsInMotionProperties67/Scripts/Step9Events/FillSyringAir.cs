/*
 * On click, disables step switching through EventsManager when one exists and draws air into the
 * syringe; FillAir can also be called directly without touching step switching.
 */
using UnityEngine;

namespace FluidsInMotionProperties67
{
    public class FillSyringAir : MonoBehaviour
    {
        public SimpleSyringe.Syringe syringe;
        public void FillAir()
        {
            syringe.AirFill();
        }
        private void OnMouseDown()
        {
            if (Template.EventsManager.instance) {
                Template.EventsManager.instance.DisableSwitchStepsOrder();
            }
            FillAir();
        }
    }
}
