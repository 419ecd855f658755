/*
 * Mouse input for FillAndEmptyEyeDropper1 on the same object. Pressing marks it held, plays its
 * pick-up clip, and fills it when fillWhenPickUp is set. Releasing also clears isFill and plays
 * the drop clip, so contents not emptied before letting go are lost.
 */
using UnityEngine;

namespace Template
{
    public class InputEyeDropper1 : MonoBehaviour
    {

        FillAndEmptyEyeDropper1 filledPipette;

        private void Awake()
        {
            filledPipette = GetComponent<FillAndEmptyEyeDropper1>();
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
            filledPipette.isFill = false;
            filledPipette.inHand = false;
            filledPipette.PlaySound(filledPipette.buretteSounds.drop);

        }
    }
}
