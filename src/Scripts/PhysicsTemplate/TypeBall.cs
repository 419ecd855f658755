namespace PhysicsTemplate
{
    // Whether the ball moves by the experiment's rules or freely.
    public enum TypeBall
    {
        WithRules,
        WithoutRules
    }
}
