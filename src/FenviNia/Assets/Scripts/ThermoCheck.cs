/*
 * Declares a component holding a private array of ThermoEntered references.
 */
using UnityEngine;

namespace ReactionOfMetalsWithWater
{
    public class ThermoCheck : MonoBehaviour
    {
        ThermoEntered[] te;
    }
}
