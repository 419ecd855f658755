/*
 * String keys for the heating-curve alert messages.
 */
using UnityEngine;

namespace Heateing_Curve
{
    public class Constants : MonoBehaviour
    {

        public const string AlertTimer = "AlertTimer";
        public const string AlertGazButtonMesssage = "AlertGazButtonMesssage";

        public Constants()
        {
        }

    }
}
