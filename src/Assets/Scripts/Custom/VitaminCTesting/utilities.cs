// VitaminCTesting/FillEmptyPipette.cs imports this namespace ("using utilities;") but takes nothing from it.
// It is declared here so that its using stands.
namespace utilities
{
}
