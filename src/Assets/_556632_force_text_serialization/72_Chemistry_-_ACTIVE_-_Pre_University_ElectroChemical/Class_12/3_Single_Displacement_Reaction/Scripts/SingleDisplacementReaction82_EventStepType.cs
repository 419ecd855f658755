/*
 * Step kinds for SingleDisplacementReaction82: three values, numbered 0 to 2 in order.
 */
namespace SingleDisplacementReaction82
{
    public enum EventStepType
    {
        FillBeaker,
        SpoonRotate,
        ReturnZinc,
    }
}
