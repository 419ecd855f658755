/*
 * Step kinds for CombinationReaction: two values, numbered 0 and 1.
 */
namespace CombinationReaction
{
    public enum EventStepType
    {
        ReturnSoul,
        Weighting,
    }
}
