/*
 * Maps mouse press and release on this object's collider to the sibling SimplePippet and
 * ClampDragObjects, and either may be absent. Pressing enables dragging, marks the pipette held,
 * calls PickUP and, if fillWhenPickUp is set, Fill. Releasing disables dragging, calls Dropp and
 * then clears the held flag.
 */
using UnityEngine;
namespace Pippet
{
    public class InputSimplePippet : MonoBehaviour
    {
        SimplePippet fillEmptyPipette;
        Template.ClampDragObjects clampDragObjects;
        void Awake()
        {
            fillEmptyPipette = GetComponent<SimplePippet>();
            clampDragObjects = GetComponent<Template.ClampDragObjects>();
        }

        void OnMouseDown()
        {
            if (clampDragObjects)
                clampDragObjects.enabled = true;
            if (fillEmptyPipette)
            {
                fillEmptyPipette.inHand = true;
                fillEmptyPipette.PickUP();
                if (fillEmptyPipette.fillWhenPickUp)
                    fillEmptyPipette.Fill();
            }
        }

        void OnMouseUp()
        {
            if (clampDragObjects)
                clampDragObjects.enabled = false;
            if (fillEmptyPipette)
            {
                fillEmptyPipette.Dropp();
                fillEmptyPipette.inHand = false;
            }
        }
    }
}
