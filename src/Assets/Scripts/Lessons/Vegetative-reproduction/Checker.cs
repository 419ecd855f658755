/*
 * Holds two flags exposed as read-write properties; ToolsManager reads ItsDone and LightEvent
 * reads BeakerFixed.
 */
using UnityEngine;

namespace Vegetative_reproduction
{
public class Checker : MonoBehaviour
{
    private bool itsDone;
    private bool beakerFixed;

    public bool ItsDone { get => itsDone; set => itsDone = value; }
    public bool BeakerFixed { get => beakerFixed; set => beakerFixed = value; }
}
}
