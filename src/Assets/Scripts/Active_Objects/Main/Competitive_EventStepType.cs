/*
 * Declares EventStepType in the Competitive namespace, an enum with no named values.
 */
namespace Competitive
{
    public enum EventStepType
    {
    }
}
