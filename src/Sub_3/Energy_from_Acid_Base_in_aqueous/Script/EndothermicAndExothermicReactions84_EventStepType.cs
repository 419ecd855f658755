/*
 * Has no named values; a default instance still holds an unnamed 0.
 */
namespace EndothermicAndExothermicReactions84
{
    public enum EventStepType
    {
    }
}
