/*
 * Stores the ClampDragObjects minY at Start. Changer replaces minY with value, and ResetDegree
 * puts back the stored one.
 */
using UnityEngine;
using Template;

namespace ActivityChain_PAL_03
{
    public class ClampChangeDegree : MonoBehaviour
    {
        public float value;
        public float start;

        void Start()
        {
            start = GetComponent<ClampDragObjects>().clampValues.minY;
        }

        public void Changer()
        {
            GetComponent<ClampDragObjects>().clampValues.minY = value;
        }

        /// <summary>
        /// Relies on Start having run; before that, start still holds its default of 0.
        /// </summary>
        public void ResetDegree()
        {
            GetComponent<ClampDragObjects>().clampValues.minY = start;
        }
    }
}
