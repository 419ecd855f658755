/*
 * ReactionsOfMetal has one step kind, OrderQuiz, which is value 0.
 */
namespace ReactionsOfMetal
{
    public enum EventStepType
    {
        OrderQuiz,
    }
}
