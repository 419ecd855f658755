/*
 * Mouse input for an eye dropper. Pressing marks the FillEmptyEyeDropper on the same object as
 * held, plays its pick-up clip, and fills it when fillWhenPickUp is set; releasing clears the held
 * flag.
 */
using UnityEngine;

namespace Template
{
    public class InputEyeDropper : MonoBehaviour
    {
        FillEmptyEyeDropper filledPipette;

        private void Awake()
        {
            filledPipette = GetComponent<FillEmptyEyeDropper>();
        }

        private void OnMouseDown()
        {
            filledPipette.inHand = true;
            filledPipette.PlaySound(filledPipette.buretteSounds.pickUP);
            if (filledPipette.fillWhenPickUp == true)
            {
                filledPipette.Fill();
            }
        }

       

        private void OnMouseUp()
        {
            filledPipette.inHand = false;
        }
    }
}
