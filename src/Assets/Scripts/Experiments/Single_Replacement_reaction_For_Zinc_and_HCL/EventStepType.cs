/*
 * Lists the step kinds of the zinc and hydrochloric acid reaction.
 */
namespace Single_Reaction
{
    public enum EventStepType
    {
       FillZinc,
       FillHydrochloric,
       CloseFlame,
        Data,
        Empty,
    }
}
