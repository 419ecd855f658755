/*
 * Lists the wood cube steps, from choosing a wood class to averaging the density.
 */
namespace Wood
{
    public enum EventStepType
    {
        ChooseWoodClass,
        MeasureWeight,
        MeasureDimensions,
        Data,
        Empty,
        MeasureMass,
        MeasureDensity,
        MeasureDensityAVG,
    }
}
