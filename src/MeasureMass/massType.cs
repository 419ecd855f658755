namespace MeasureMass
{
    // The masses that can be put on the inertial balance.
    public enum massType
    {
        Mass1,
        Mass2,
        Mass3
    }
}
