/*
 * Holds the message key PolishStep shows once polishing finishes.
 */
using UnityEngine;

namespace StomataLeaf {
    public class Constants : MonoBehaviour {
        public const string AlertLetPolishDry = "AlertLetPolishDry";
    }
}
