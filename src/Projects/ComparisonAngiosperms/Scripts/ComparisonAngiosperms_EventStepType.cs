/*
 * Declares no named values, so its default 0 has no name.
 */
namespace ComparisonAngiosperms
{
    public enum EventStepType
    {
    }
}
