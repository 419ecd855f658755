// Constants.cs and BalanceKey.cs of the Archimedes experiment import this namespace ("using Language;") but take
// nothing from it. It is declared here so that their using stands.
namespace Language
{
}
