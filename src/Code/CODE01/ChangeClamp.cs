/*
 * Swaps the limits of a ClampDragObjects while an object named in accessObjectsName is inside this
 * trigger, and restores its saved limits on exit.
 */
using UnityEngine;

namespace Template
{
    public class ChangeClamp : MonoBehaviour
    {
        public string[] accessObjectsName;
        public ClampValues clampValues;

        private void OnTriggerEnter(Collider other)
        {
            ClampDragObjects clampD = other.GetComponent<ClampDragObjects>();
            if (clampD && FindStringHelper.InArray(other.name, accessObjectsName))
            {
                // Shares this ClampValues instance rather than copying it, since ClampValues is a
                // class.
                clampD.clampValues = this.clampValues;
            }
        }

        private void OnTriggerExit(Collider other)
        {
            ClampDragObjects clampD = other.GetComponent<ClampDragObjects>();
            if (clampD && FindStringHelper.InArray(other.name, accessObjectsName))
            {
                clampD.RestValues();
            }
        }
    }
}
