/*
 * Holds the message key used by pipette animation alerts.
 */
using UnityEngine;

namespace DetectingOfProtein
{
    public class Constants : MonoBehaviour
    {
        public const string AlertAnimationPip = "AlertAnimationPip";
        
    }
}
