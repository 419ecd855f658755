/*
 * Holds a shared string constant whose value matches its name.
 */
using UnityEngine;

namespace DetectingFats
{
    public class Constants : MonoBehaviour
    {
        public const string AlertAnimationPip = "AlertAnimationPip";
    }
}
