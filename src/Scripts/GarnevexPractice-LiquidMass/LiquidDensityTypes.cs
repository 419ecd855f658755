namespace LiquidDensity
{
    // The liquids whose mass and volume are measured.
    public enum MaterialType
    {
        Water,
        Ethanol,
        CornOil,
        CornSyrup
    }

    // The unit a balance shows its reading in (shown in lower case after the value).
    public enum MeasruingUnit
    {
        g,
        Kg
    }

    // The kind of a step; None when the step has none.
    public enum StepType
    {
        None
    }
}
