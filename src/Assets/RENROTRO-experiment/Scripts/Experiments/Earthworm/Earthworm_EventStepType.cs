/*
 * Names the steps of the earthworm experiment's event sequence.
 */
namespace TheEarthworm
{
    public enum EventStepType
    {
        Data,
        AddSlid,
    }
}
