namespace ArchimedesPrinciple
{
    // The cubes a step or a table row is about: all of them, the wooden ones or the metal ones.
    public enum CubeMatieral
    {
        AllCubes,
        wood,
        metal
    }
}
