// Scripts/GraduatedRules.cs imports this namespace ("using SupportTools;") but takes nothing from it.
// It is declared here so that its using stands.
namespace SupportTools
{
}
