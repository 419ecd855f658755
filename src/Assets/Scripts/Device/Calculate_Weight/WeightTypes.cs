namespace CalculateWeight
{
    // The unit a weight is shown in.
    public enum WeightTypes
    {
        Kg,
        g
    }
}
