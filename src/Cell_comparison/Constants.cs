/*
 * Declares a single string constant whose value equals its own name.
 */
using UnityEngine;

namespace Cell_comparison
{
    public class Constants : MonoBehaviour
    {
        public const string AlertLenseBrokenMessage = "AlertLenseBrokenMessage";

    }
}
