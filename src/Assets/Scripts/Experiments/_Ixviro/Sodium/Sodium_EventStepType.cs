/*
 * Lists the step kinds for the sodium reaction experiment.
 */
namespace SodiumReaction
{
    public enum EventStepType
    {
        data,
        Sod,
        Sodt,
        Pot,
        Pott,
        Lith,
        Litht
    }
}
