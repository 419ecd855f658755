/*
 * MassAndWeight63 has one step kind, ReWeight, its value 0 and default.
 */
namespace MassAndWeight63
{
    public enum EventStepType
    {
        ReWeight,
    }
}
