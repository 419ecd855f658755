/*
 * Mouse press and release drive whichever of FillPipette, FillEmptyPipette and ClampDragObjects
 * sit on the same object. Pressing sets inHand on each pipette script, which gates their trigger
 * handling, and fills on pick-up when fillWhenPickUp is set. Releasing clears inHand.
 * ClampDragObjects is enabled only while the mouse is held.
 */
using UnityEngine;

namespace Template
{
    public class InputPipette : MonoBehaviour
    {

        FillPipette filledPipette;
        FillEmptyPipette fillEmptyPipette;
        ClampDragObjects clampDragObjects;

        private void Awake()
        {
            filledPipette = GetComponent<FillPipette>();
            fillEmptyPipette = GetComponent<FillEmptyPipette>();
            clampDragObjects = GetComponent<ClampDragObjects>();
        }

        private void OnMouseDown()
        {
            // Unity's object truth test is false for a missing component, so an object with only
            // one of the pipette scripts still works.
            if (clampDragObjects)
            {
                clampDragObjects.enabled = true;
            }

            if (filledPipette)
            {
                filledPipette.inHand = true;
                if (filledPipette.fillWhenPickUp == true)
                {
                    filledPipette.Fill();
                }
            }

            if (fillEmptyPipette)
            {
                fillEmptyPipette.inHand = true;
                if (fillEmptyPipette.fillWhenPickUp == true)
                {
                    fillEmptyPipette.Fill();
                }
            }
        }

        private void OnMouseUp()
        {
            if (clampDragObjects)
            {
                clampDragObjects.enabled = false;
            }
            if (filledPipette)
            {
                filledPipette.inHand = false;
            }

            if (fillEmptyPipette)
            {
                fillEmptyPipette.inHand = false;
            }
        }
    }
}
