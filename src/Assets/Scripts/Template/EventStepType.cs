/*
 * Step kinds for Template: seven values, numbered 0 to 6 in order.
 */
namespace Template
{
    public enum EventStepType
    {
        addEthanol,
        Flower,
        f3,
        f12,
        FillTable,
        Calculate,
        CalculateTheSlope,
    }
}
