/*
 * Holds two string constants, each with a value equal to its own name.
 */
using UnityEngine;
namespace VariationMetals
{
    public class Constants : MonoBehaviour
    {
        public const string AlertGazMesssage = "AlertGazMesssage";
        public const string AlertGazButtonMesssage = "AlertGazButtonMesssage";
    }
}
