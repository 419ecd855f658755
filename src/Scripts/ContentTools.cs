// Scripts/Lighter.cs imports this namespace ("using ContentTools;") but takes nothing from it.
// It is declared here so that its using stands.
namespace ContentTools
{
}
