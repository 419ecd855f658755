/*
 * MovementOfMolecules4 has one step kind, Timer, which is value 0.
 */
namespace MovementOfMolecules4
{
    public enum EventStepType
    {
        Timer,
    }
}
