/*
 * Exposes one compile-time string constant for other scripts to reference by name.
 */
using UnityEngine;

namespace Concentration
{
    public class Constants : MonoBehaviour
    {
        public const string AlertValditionAnswer = "AlertValditionAnswer";
    }
}
