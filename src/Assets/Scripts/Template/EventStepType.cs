namespace Template
{
    public enum EventStepType
    {
        ChooseWoodClass,
        MeasureWeight,
        ReWeight,
        Weighting,
        ReturnSoul,
        FillBeaker,
        SpoonRotate,
        ReturnZinc,
        addEthanol,
        Flower,
        f3,
        f12,
        FillTable,
        Calculate,
        CalculateTheSlope,
        RepatTheProcess,
    }
}
