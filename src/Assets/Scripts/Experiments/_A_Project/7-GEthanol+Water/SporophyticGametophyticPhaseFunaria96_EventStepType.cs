/*
 * Lists the step kinds for the funaria phase experiment: Data, Upper, Lower and Question.
 */
namespace SporophyticGametophyticPhaseFunaria96
{
    public enum EventStepType
    {
        Data,
        Upper,
        Lower,
        Question,
    }
}
