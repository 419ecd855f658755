/*
 * No named values here; a default-initialised field still holds 0.
 */
namespace Shadow_characteristics_convex_lens
{
    public enum EventStepType
    {
    }
}
