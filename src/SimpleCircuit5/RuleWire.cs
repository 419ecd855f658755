/*
 * One wiring condition for WireConnectioin: the wires that must all be connected during the listed
 * step indexes, whether lamps are lit on success (skipped when noConnection is true), and events
 * raised when the wires are done and when the rule ends.
 */
namespace SimpleCircuit5
{
    using System;
    using UnityEngine.Events;
    using WireTemplate;

    [Serializable]
    public class RuleWire
    {
        public ElectricWireInfo[] wire;
        public int[] stepIndex;
        public bool noConnection;
        public UnityEvent wairDone;
        public UnityEvent endRule;
    }
}
