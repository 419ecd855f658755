/*
 * Has no named values; a default instance still holds an unnamed 0.
 */
namespace EnergyAssociatedReaction83
{
    public enum EventStepType
    {
    }
}
