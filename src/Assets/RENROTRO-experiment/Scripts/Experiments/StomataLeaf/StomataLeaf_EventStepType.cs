/*
 * Lists the step kinds of the stomata leaf slide experiment.
 */
namespace StomataLeaf
{
    public enum EventStepType
    {
        Data,
        Quiz,
        AddSlid,
        UsePippette,
        UseTonge,
        UseCover,
        DragInTrash,
        UsePolish,
        RepeatePrv,
    }
}
