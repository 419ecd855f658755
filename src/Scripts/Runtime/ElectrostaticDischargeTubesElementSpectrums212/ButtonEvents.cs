/*
 * Helpers for 3D buttons: a one-time collider enable, a collider disable while the instruction
 * index is below 6, and a reset of a button's SwitchColor light and audio.
 */
using Template;
using UnityEngine;

namespace ElectrostaticDischargeTubesElementSpectrums212
{
    public class ButtonEvents : MonoBehaviour
    {
        bool buttonDone;
        public void EnableButton(BoxCollider boxCollider)
        {
            if (!buttonDone)
            {
                buttonDone = true;
                boxCollider.enabled = true;

            }
        }
        public void EnableButtonAfterProsess(BoxCollider boxCollider)
        {
            // This only disables; at index 6 or later the collider is left as it is.
            if (ListInstructionsManager.instance.currentIndex < 6)
                boxCollider.enabled = false;
        }

        public void DisableButton(GameObject button)
        {
            button.GetComponent<SwitchColor>().isOn = true;
            button.GetComponent<SwitchColor>().SwithcLightColor();
            button.GetComponent<AudioSource>().Stop();

        }
    }

}
