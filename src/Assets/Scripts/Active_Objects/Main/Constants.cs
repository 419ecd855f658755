/*
 * Message keys, such as the one LightCollider passes to MessageRobot.
 */
using UnityEngine;

namespace Competitive
{
    public class Constants : MonoBehaviour
    {
        public static string WarningNeedle = "WarningNeedle";
        public static string TurnTheLight = "TurnLightOn";
    }
}
