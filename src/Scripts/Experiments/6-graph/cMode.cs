namespace MainGraph
{
    // What a click on the graph does: nothing, erase a point or add a point.
    public enum cMode
    {
        None,
        Erase,
        AddPoints
    }
}
