/*
 * Holds the AlertLenseBrokenMessage key as a compile-time string constant.
 */
using UnityEngine;

namespace ComparisonAngiosperms {
    public class Constants : MonoBehaviour
    {

        public const string AlertLenseBrokenMessage = "AlertLenseBrokenMessage";
    }
}
