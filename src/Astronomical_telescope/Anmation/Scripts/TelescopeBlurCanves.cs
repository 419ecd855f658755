/*
 * Holds a reference to a UIBlur component for the telescope; Awake does nothing.
 */
using Krivodeling.UI.Effects;
using UnityEngine;
using UnityEngine.UI;

namespace Astronomical_telescope
{
    public class TelescopeBlurCanves : MonoBehaviour
    {
        public UIBlur telescopeBlur;
        void Awake()
        {
        }

    }
}
