/*
 * Step kinds for Refraction: three values, numbered 0 to 2 in order.
 */
namespace Refraction
{
    public enum EventStepType
    {
        Draw,
        AddPins,
        RepatTheProcess,
    }
}
