/*
 * Lists the steps of the solubility experiment, from data entry through weighing on paper and
 * funnel work to a closing question.
 */
namespace SolubilityConcept
{
    public enum EventStepType
    {
        Data,
        FillPaper,
        Weighting,
        EmptyPaper,
        RepeateWeight,
        RotateSpoone,
        FillFunnel,
        EmptyInFunnel,
        WeightingAfterFunnel,
        RepeateFunnel,
        Question,
    }
}
