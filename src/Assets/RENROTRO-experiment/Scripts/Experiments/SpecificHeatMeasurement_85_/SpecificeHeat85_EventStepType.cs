/*
 * Lists the steps of the specific heat experiment, from weighing and heating the ball to
 * calculation and a question.
 */
namespace SpecificHeatMeasurement85
{
    public enum EventStepType
    {
        Data,
        WeightBall,
        Fill100,
        HeatBall,
        FillPolystrenInBeaker,
        Temperature,
        ReturnFirst100,
        MoveBall,
        Calculate,
        Question,
    }
}
