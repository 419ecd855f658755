/*
 * Pins the chosen axes of the object's position to a stored reference position, once per frame
 * after the other updates have run. Start looks up an optional Template.FixObject and records the
 * reference. LateUpdate then overwrites the selected axes in world or local space, and skips this
 * while that FixObject reports isFixed. Calling ResetReferencePosition records the current
 * position again, so the object is held at its new place.
 */
using UnityEngine;

namespace Shadow_characteristics_convex_lens
{
    public class Clamp : MonoBehaviour
    {
        public bool ClampX, ClampY, ClampZ;

        public enum CoordinateType
        {
            Local,
            Global
        }

        public Clamp.CoordinateType Coordinates;

        /// <summary>
        /// Reference coordinates taken in whatever space Coordinates selected when they were
        /// recorded. LateUpdate applies them in the current space, so call ResetReferencePosition
        /// after changing Coordinates.
        /// </summary>
        float x, y, z;
        Template.FixObject FixScript;

        private void Start()
        {
            FixScript = GetComponent<Template.FixObject>();
            ResetReferencePosition();
        }

        private void LateUpdate()
        {
            // With no FixObject on the object, clamping runs every frame without any freeze check.
            if(FixScript != null && FixScript.isFixed)
                return;
            Vector3 TempClamping = ((Coordinates == Clamp.CoordinateType.Global) ? transform.position : transform.localPosition);

            if (ClampX)
            {
                TempClamping.x = x;
            }

            if (ClampY)
            {
                TempClamping.y = y;
            }

            if (ClampZ)
            {
                TempClamping.z = z;
            }

            if (Coordinates == Clamp.CoordinateType.Global)
            {
                transform.position = TempClamping;
            }
            else
            {
                transform.localPosition = TempClamping;
            }
        }

        public void ResetReferencePosition()
        {
            Vector3 TempClamping = ((Coordinates == Clamp.CoordinateType.Global) ? transform.position : transform.localPosition);
            x = TempClamping.x;
            y = TempClamping.y;
            z = TempClamping.z;
        }
    }
}
