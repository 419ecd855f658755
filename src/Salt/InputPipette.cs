/*
 * Maps mouse presses on the pipette's collider to its held state. Pressing sets inHand, plays the
 * pick-up clip and, if fillWhenPickUp is set, loads it through Fill; releasing clears inHand.
 */
using UnityEngine;

namespace Salt
{
    public class InputPipette : MonoBehaviour
    {
        FillAndEmptyPipette filledPipette;
        void Awake()
        {
            filledPipette = GetComponent<FillAndEmptyPipette>();
        }
        private void OnMouseDown()
        {
            filledPipette.inHand = true;
            filledPipette.PlaySound(filledPipette.buretteSounds.pickUP);
            if (filledPipette.fillWhenPickUp)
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
